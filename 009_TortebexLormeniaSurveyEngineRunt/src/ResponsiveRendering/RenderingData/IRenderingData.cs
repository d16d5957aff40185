/*
 * Groups what rendering a question needs: its view model, the template and a CSS class.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData
{
	public interface IRenderingData
	{
		QuestionViewModelBase ViewModel { get; }
		IHtmlTemplate Template { get; }
		string CssClass { get; }
	}
}
