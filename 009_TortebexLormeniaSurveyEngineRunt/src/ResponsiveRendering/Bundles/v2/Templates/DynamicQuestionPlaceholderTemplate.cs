/*
 * Builds a div placeholder for a question, with the question id as its element id, a placeholder
 * CSS class and aria-hidden set to true.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    internal class DynamicQuestionPlaceholderTemplate : DivTemplate
    {
        public DynamicQuestionPlaceholderTemplate(string questionId) : base("", new[] { "cf-dynamic-question-placeholder" })
        {
            SetAttibute("id", questionId);
            // aria-hidden keeps assistive technology from announcing the placeholder.
            SetAttibute("aria-hidden", "true");
        }
    }
}
