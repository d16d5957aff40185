/*
 * Answer-requirement settings with explicit values 0 to 5; Blank is 0, the default.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum AnswerRequiredType
    {
        Blank = 0,

        Required = 1,

        NotRequired = 2,
        None = 3,
        Open = 4,
        AtLeastOne = 5
    }
}
