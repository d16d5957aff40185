/*
 * IPlaceholder holds settable text, and ISubstitutionElement builds content from XlatStr, plain
 * string or placeholder parts through its AddPart overloads and reports IsEmpty.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    public interface IPlaceholder
    {
        string Text { get; set; }

        string ToString();
    }

    public interface ISubstitutionElement
    {
        string ToString();

        void AddPart(XlatStr xlatStr);

        void AddPart(string str);

        void AddPart(IPlaceholder placeholder);

        bool IsEmpty { get; }
    }
}
