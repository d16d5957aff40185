using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.StarRatingGrid
{
	/// <summary>
	/// Content of a star rating grid; the stars are laid out one row per answer.
	/// </summary>
	internal class StarRatingGridQuestionContentTemplate : IHtmlTemplate
	{
		private readonly GridRatingViewModel _question;

		public StarRatingGridQuestionContentTemplate(GridRatingViewModel question)
		{
			_question = question;
		}

		public string Render()
		{
			return new MobileStarRatingGridQuestionContentTemplate(_question).Render();
		}
	}
}
