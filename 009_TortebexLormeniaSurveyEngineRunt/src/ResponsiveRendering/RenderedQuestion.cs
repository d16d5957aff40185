/*
 * Pairs a question's rendered HTML with the view model it was rendered from.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public class RenderedQuestion
	{
		public string Html { get; set; }
		public QuestionViewModelBase Model { get; set; }
	}
}
