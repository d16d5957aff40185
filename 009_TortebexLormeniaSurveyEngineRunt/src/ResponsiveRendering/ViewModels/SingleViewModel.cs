/*
 * Single-choice question with display options for answer buttons, a slider, a dropdown and a
 * column layout.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    /// <summary>
    /// AnswerButtons, Slider and Dropdown are independent booleans, so nothing in this type stops
    /// more than one from being set at once.
    /// </summary>
    public class SingleViewModel
        : SingleViewModelBase, IAnswerButtonsViewModel, IDropdown, IMultiColumnsViewModel, IAnswerListViewModel, ISliderViewModel
    {
        public bool AnswerButtons { get; set; }
        public bool Slider { get; set; }
        public bool SliderIsVertical { get; set; }
        public string SliderNoResponseText { get; set; }
        public bool Dropdown { get; set; }
        public string DropdownTitle { get; set; }
        public int LayoutColumns { get; set; }
        public int LayoutRows { get; set; }
    }
}
