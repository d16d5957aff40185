/*
 * Rating-scale grid. It adds scale and non-scale items, a label panel with minimum and maximum
 * labels, a carousel flag and a right-text flag to the shared grid state.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class GridRatingViewModel : GridViewModelBase, IRatingScaleViewModel, ILabelPanel, IRightText
    {
        public bool Carousel { get; set; }
		public List<string> ScaleItems { get; set; }
	    /// <summary>
	    /// Non-scale items are kept in a separate list from ScaleItems.
	    /// </summary>
	    public List<string> NonScaleItems { get; set; }
		public bool HasLabelPanel { get; set; }
		public string MinLabel { get; set; }
		public string MaxLabel { get; set; }
		public bool AnswersHaveRightText { get; set; }
	}
}
