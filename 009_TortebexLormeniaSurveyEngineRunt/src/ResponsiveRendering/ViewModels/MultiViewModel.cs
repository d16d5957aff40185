/*
 * Multiple-choice view model that adds an answer-buttons flag and column and row layout counts to
 * the shared multi base.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class MultiViewModel : MultiViewModelBase, IAnswerButtonsViewModel, IMultiColumnsViewModel, IAnswerListViewModel
    {
	    public bool AnswerButtons { get; set; }
		public int LayoutColumns { get; set; }
	    public int LayoutRows { get; set; }
    }
}
