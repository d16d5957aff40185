/*
 * Describes a single-choice rating question: one selected Value, lists of scale and non-scale
 * items, and an optional label panel with labels for the two ends of the scale.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class SingleRatingViewModel
        : QuestionWithAnswersViewModel, IRatingScaleViewModel, ILabelPanel
    {
        public string Value { get; set; }
        public List<string> ScaleItems { get; set; }
        public List<string> NonScaleItems { get; set; }
        public bool HasLabelPanel { get; set; }
        public string MinLabel { get; set; }
        public string MaxLabel { get; set; }
    }
}
