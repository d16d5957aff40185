using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid
{
	/// <summary>
	/// The narrow-screen star grid: one row of stars per answer, as the v1 bundle lays it out.
	/// </summary>
	internal class MobileStarRatingGridQuestionContentTemplate : IHtmlTemplate
	{
		private readonly GridRatingViewModel _question;

		public MobileStarRatingGridQuestionContentTemplate(GridRatingViewModel question)
		{
			_question = question;
		}

		public string Render()
		{
			return new v1.Templates.StarRatingGridQuestionContentTemplate(_question).Render();
		}
	}
}
