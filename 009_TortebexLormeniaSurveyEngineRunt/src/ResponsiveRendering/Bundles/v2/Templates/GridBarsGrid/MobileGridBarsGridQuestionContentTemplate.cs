using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.GridBarsGrid
{
	/// <summary>
	/// The narrow-screen grid bars: one bar of scales per answer, as the v1 bundle lays it out.
	/// </summary>
	internal class MobileGridBarsGridQuestionContentTemplate : IHtmlTemplate
	{
		private readonly GridRatingViewModel _question;

		public MobileGridBarsGridQuestionContentTemplate(GridRatingViewModel question)
		{
			_question = question;
		}

		public string Render()
		{
			return new v1.Templates.GridBarsGridQuestionContentTemplate(_question).Render();
		}
	}
}
