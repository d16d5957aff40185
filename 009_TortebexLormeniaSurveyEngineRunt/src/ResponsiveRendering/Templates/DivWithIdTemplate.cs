/*
 * Specializes the div template by setting its id attribute from the element id at construction.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    internal class DivWithIdTemplate : DivTemplate
    {
        public DivWithIdTemplate(string elementId, string content, params string[] classes)
            : base(content, classes)
        {
            SetAttibute("id", elementId);
        }
    }
}
