/*
 * Shared multi-answer state: selected values as an ordered list, other-answer texts keyed by
 * string, count feature settings, and default and refused values.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public abstract class MultiViewModelBase : QuestionWithAnswersViewModel, IMultiCountViewModel
	{
		/// <summary>
		/// An IList, unlike the dictionary Values of the grid and numeric-list models.
		/// </summary>
		public IList<string> Values { get; set; }
		public IDictionary<string, string> OtherValues { get; set; }
		public MultiCountFeature MultiCount { get; set; }
        public string DefaultValue { get; set; }
		public string RefusedValue { get; set; }
    }
}
