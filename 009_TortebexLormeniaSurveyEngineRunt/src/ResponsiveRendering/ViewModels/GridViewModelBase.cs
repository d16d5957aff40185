/*
 * Shared grid state for grid view models: scale answers and their groups, plus selected values and
 * other-answer texts, both keyed by strings.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public abstract class GridViewModelBase : QuestionWithAnswersViewModel, IGridViewModel, IAnswerListViewModel
    {
        /// <summary>
        /// Scales reuse AnswerViewModel, so each scale point has a code, text, score and styling
        /// like an answer.
        /// </summary>
        public IEnumerable<AnswerViewModel> Scales { get; set; }
        public IEnumerable<AnswerGroupViewModel> ScaleGroups { get; set; }
        public IDictionary<string, string> Values { get; set; }
        public IDictionary<string, string> OtherValues { get; set; }
    }
}
