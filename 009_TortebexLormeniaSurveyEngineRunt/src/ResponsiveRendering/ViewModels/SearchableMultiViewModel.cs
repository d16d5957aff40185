/*
 * Adds searchable-list state to the multi-answer base: filtered, selected, other, exclusive and
 * locked answer lists, a page size and a flag for further answers.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class SearchableMultiViewModel : MultiViewModelBase, ISearchableAnswerListViewModel
    {
        public IEnumerable<AnswerViewModel> FilteredAnswers { get; set; }
        public IEnumerable<AnswerViewModel> SelectedAnswers { get; set; }
        public IEnumerable<AnswerViewModel> OtherAnswers { get; set; }
        public IEnumerable<AnswerViewModel> ExclusiveAnswers { get; set; }
        public IEnumerable<AnswerViewModel> LockedAnswers { get; set; }
        /// <summary>
        /// SearchableSingleViewModel has the same members, and only the base class differs.
        /// </summary>
        public int AnswersPerPage { get; set; }
        public bool HasMoreAnswers { get; set; }
    }
}
