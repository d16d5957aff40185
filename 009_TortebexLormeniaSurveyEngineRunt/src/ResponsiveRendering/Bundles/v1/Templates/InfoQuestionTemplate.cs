/*
 * Builds an info question by passing its content and the fixed classes "cf-question" and
 * "cf-question--info" to the DivTemplate base.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    internal class InfoQuestionTemplate : DivTemplate
    {
        /// <summary>
        /// The content string goes to the base unchanged; only the class list is fixed here.
        /// </summary>
        public InfoQuestionTemplate(string content) : base(content, new []{"cf-question", "cf-question--info"})
        {
        }
    }
}
