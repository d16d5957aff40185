/*
 * Standard grid view model. On top of GridViewModelBase it holds flags and settings for each
 * display mode: carousel, accordion, dropdown, answer buttons, card sort, ranking, slider, label
 * panel and header repetition. Nothing in this class stops several modes from being set at once.
 * Row and column layout counts are integers with no range check here.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class GridViewModel : GridViewModelBase, ICarousel, IDropdown, IMultiColumnsViewModel, IAnswerListViewModel, IAnswerButtonsViewModel, ILabelPanel, ISliderViewModel, IRightText
    {
	    public bool Carousel { get; set; }
	    public bool Accordion { get; set; }
        public bool Dropdown { get; set; }
        /// <summary>
        /// A title string stored next to the Dropdown flag.
        /// </summary>
        public string DropdownTitle { get; set; }
		public bool AnswerButtons { get; set; }
        public bool CardSort { get; set; }
        /// <summary>
        /// Card sort layout is stored as an integer.
        /// </summary>
        public int CardSortLayout { get; set; }
        public int LayoutColumns { get; set; }
        public int LayoutRows { get; set; }
        public bool Ranking { get; set; }
        public bool Slider { get; set; }
        public bool SliderIsVertical { get; set; }
        /// <summary>
        /// Text for the no-response state when Slider is on.
        /// </summary>
        public string SliderNoResponseText { get; set; }
        public bool AnswersHaveRightText { get; set; }
	    public bool HasLabelPanel { get; set; }
	    public string MinLabel { get; set; }
	    public string MaxLabel { get; set; }
        /// <summary>
        /// Header placement options, the same three properties as in Grid3DViewModel.
        /// </summary>
        public bool BottomHeaders { get; set; }
        public bool RepeatHeaders { get; set; }
        public int RepeatHeadersFrequency { get; set; }
    }
}
