/*
 * Lower-bound mode: off, strictly greater, or greater-or-equal. Disabled is 0.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum LowerLimitDataType
    {
        Disabled = 0,

        Greater = 1,

        GreaterOrEqual = 2
    };
}
