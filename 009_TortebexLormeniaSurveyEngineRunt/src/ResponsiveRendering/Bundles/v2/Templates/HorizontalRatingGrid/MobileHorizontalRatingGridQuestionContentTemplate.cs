using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.HorizontalRatingGrid
{
	/// <summary>
	/// The narrow-screen rating grid: one rating scale per answer, as the v1 bundle lays it out.
	/// </summary>
	internal class MobileHorizontalRatingGridQuestionContentTemplate : IHtmlTemplate
	{
		private readonly GridRatingViewModel _question;

		public MobileHorizontalRatingGridQuestionContentTemplate(GridRatingViewModel question)
		{
			_question = question;
		}

		public string Render()
		{
			return new v1.Templates.HorizontalRatingScaleGridQuestionContentTemplate(_question).Render();
		}
	}
}
