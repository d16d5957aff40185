/*
 * Single or multiple punch mode. Undefined, value 0, is the default.
 */
using System;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum PunchType
    {
        Undefined = 0,                          // Default

        Single = 1,

        Multi = 2
    };
}
