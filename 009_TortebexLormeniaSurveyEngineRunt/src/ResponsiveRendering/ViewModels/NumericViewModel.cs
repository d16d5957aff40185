/*
 * Single numeric question: its value as a string, numeric feature settings and slider options. It
 * shares the INumericViewModel and ISliderViewModel contracts with NumericListViewModel.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class NumericViewModel : QuestionViewModel, INumericViewModel, ISliderViewModel
    {
        /// <summary>
        /// Stored as a string, not a number.
        /// </summary>
        public string Value { get; set; }
        public NumericFeature Numeric { get; set; }
        public bool Slider { get; set; }
        public bool SliderIsVertical { get; set; }
        public string SliderNoResponseText { get; set; }
    }
}
