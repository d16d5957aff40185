/*
 * Adds read-only, required and validation-rule state to QuestionViewModelBase, and stays abstract
 * so that concrete question view models derive from it.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public abstract class QuestionViewModel : QuestionViewModelBase
    {
        public bool ReadOnly { get; set; }
        public bool Required { get; set; }
        public IEnumerable<ValidationViewModel> ValidationRules { get; set; }
    }
}
