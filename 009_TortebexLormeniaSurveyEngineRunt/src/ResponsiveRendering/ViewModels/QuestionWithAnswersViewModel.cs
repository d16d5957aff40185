/*
 * Abstract question type that adds lists of answers and answer groups, and through them satisfies
 * IAnswerListViewModel for every subclass.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public abstract class QuestionWithAnswersViewModel : QuestionViewModel, IAnswerListViewModel
    {
        public IEnumerable<AnswerViewModel> Answers { get; set; }
        public IEnumerable<AnswerGroupViewModel> AnswerGroups { get; set; }
    }
}
