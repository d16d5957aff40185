/*
 * Splits a searchable answer list into filtered, selected, other, exclusive and locked answers. It
 * also gives the page size and whether more answers remain beyond it.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
	public interface ISearchableAnswerListViewModel
	{
		IEnumerable<AnswerViewModel> FilteredAnswers { get; set; }
		IEnumerable<AnswerViewModel> SelectedAnswers { get; set; }
		IEnumerable<AnswerViewModel> OtherAnswers { get; set; }
		IEnumerable<AnswerViewModel> ExclusiveAnswers { get; set; }
		IEnumerable<AnswerViewModel> LockedAnswers { get; set; }
		int AnswersPerPage { get; set; }
		bool HasMoreAnswers { get; set; }
	}
}
