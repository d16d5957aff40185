/*
 * Answer list with its column and row counts for a multi-column layout.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface IMultiColumnsViewModel : IAnswerListViewModel
	{
		int LayoutColumns { get; set; }
		int LayoutRows { get; set; }
	}
}
