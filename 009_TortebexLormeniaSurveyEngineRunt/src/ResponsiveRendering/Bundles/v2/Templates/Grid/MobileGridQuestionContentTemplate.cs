using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid
{
	/// <summary>
	/// The narrow-screen grid: one block of scales per answer, as the v1 bundle lays it out.
	/// </summary>
	internal class MobileGridQuestionContentTemplate : IHtmlTemplate
	{
		private readonly GridViewModel _question;

		public MobileGridQuestionContentTemplate(GridViewModel question)
		{
			_question = question;
		}

		public string Render()
		{
			return new v1.Templates.GridQuestionContentTemplate(_question).Render();
		}
	}
}
