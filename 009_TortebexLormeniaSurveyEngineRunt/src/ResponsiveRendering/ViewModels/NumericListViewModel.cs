/*
 * Numeric input list over answers. It combines numeric, count, sum and input-affix features with
 * an auto-sum total and its label, layout counts, values and other texts keyed by string, a
 * right-text flag and slider options.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class NumericListViewModel : QuestionWithAnswersViewModel, INumericViewModel, IMultiCountViewModel, IMultiSumViewModel, IInputListViewModel, IMultiColumnsViewModel, IAnswerListViewModel, IRightText, ISliderViewModel
    {
	    public NumericFeature Numeric { get; set; }
		public MultiCountFeature MultiCount { get; set; }
		public MultiSumFeature MultiSum { get; set; }
	    public InputAffixFeature InputAffix { get; set; }
		/// <summary>
		/// Flag paired with AutoSumTotalLabel below.
		/// </summary>
		public bool AutoSum { get; set; }
		public string AutoSumTotalLabel { get; set; }
		public int LayoutColumns { get; set; }
	    public int LayoutRows { get; set; }
	    /// <summary>
	    /// A dictionary of values, unlike the single string Value of NumericViewModel.
	    /// </summary>
	    public IDictionary<string, string> Values { get; set; }
	    public IDictionary<string, string> OtherValues { get; set; }
        public bool AnswersHaveRightText { get; set; }
        /// <summary>
        /// The same slider members as NumericViewModel and GridViewModel, through ISliderViewModel.
        /// </summary>
        public bool Slider { get; set; }
        public bool SliderIsVertical { get; set; }
        public string SliderNoResponseText { get; set; }
    }
}
