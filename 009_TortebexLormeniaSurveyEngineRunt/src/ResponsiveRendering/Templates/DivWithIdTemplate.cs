namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    internal class DivWithIdTemplate : DivTemplate
    {
        public DivWithIdTemplate(string id, string rawContent, params string[] cssClasses)
            : base(rawContent, cssClasses)
        {
            // Stored like any other attribute, so a later SetAttibute("id", …) on this instance
            // overrides it.
            SetAttibute("id", id);
        }
    }
}
