/*
 * Hands the given content and two fixed info-question CSS class names to DivTemplate, which does
 * all rendering.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    class InfoQuestionTemplate : DivTemplate
    {
		public InfoQuestionTemplate(string content) : base(content, new [] { "cf-question", "cf-question--info" })
		{
		}
	}
}
