/*
 * Lets a template report whether answers are laid out in several columns. It also gives the style
 * strings for the grid container and for each answer item.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
	public interface IMultiColumnsTemplate
	{
		bool IsMultiColumns { get; }
		string GetStyleForGridContainer();
		string GetStyleForGridItem(AnswerViewModel answer);
	}
}
