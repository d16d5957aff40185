/*
 * Upper-bound mode: off, strictly smaller, or smaller-or-equal. Disabled is 0.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum UpperLimitDataType
    {
        Disabled = 0,

        Smaller = 1,

        SmallerOrEqual = 2
    };
}
