/*
 * Holds the options for a grid question: the inherited answer list, a Scales collection with its
 * direction, and a long row of independent switches for the presentation, such as dropdown, rating
 * scale, bars, stars, carousel, buttons, accordion, card sort, slider and ranking. The class sets
 * none of these and checks no combination of them, so any mix of flags can be stored.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using static Tortebex.Lormenia.LormeniaConstants;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    using System.Collections.Generic;

    [System.Serializable]
    public class GridQuestionModel : QuestionWithAnswersModel, IDropdownModel, IHorizontalRatingScaleModel, IMultiColumnsModel, IAnswerButtonsModel, ISliderModel, IRightText
    {
        /// <summary>
        /// Builds a grid from explicit text parts and always passes QuestionnaireNodeType.Grid,
        /// whereas the visual-element constructor below takes the node type from the caller.
        /// </summary>
        public GridQuestionModel(string id, LangObj title, LangObj text, LangObj instruction, CustomNodeTypeData customNodeTypeData) 
            : base(id, title, text, instruction, QuestionnaireNodeType.Grid, customNodeTypeData)
        {
        }
        public GridQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        public IEnumerable<ScaleModel> Scales { get; set; }

        public Dir ScalesDir { get; set; }

        public bool Dropdown { get; set; }

        public bool UseTitleTnDropdown { get; set; }

        public bool RepeatHeaders { get; set; }

        public int HeaderFrequency { get; set; }

        public bool BottomHeaders { get; set; }

        public bool LeftAndRightGridText { get; set; }

        public bool ShowScaleBars { get; set; }

        public bool HorizontalRatingScale { get; set; }

        /// <summary>
        /// Each of the rating-scale, bar and star styles has a separate ExcludeNonScored companion;
        /// setting a companion does not turn its style on.
        /// </summary>
        public bool HorizontalRatingScaleExcludeNonScored { get; set; }

        public bool GridBars { get; set; }

        public bool GridBarsExcludeNonScored { get; set; }

        public bool StarRating { get; set; }

        public bool StarRatingExcludeNonScored { get; set; }

        public bool Carousel { get; set; }

        public bool AnswerButtons { get; set; }

        public bool Accordion { get; set; }

        public bool CardSort { get; set; }

        public int CardSortLayout { get; set; }

        public bool Slider { get; set; }

        public bool SliderIsVertical { get; set; }

        public bool AnswersHaveRightText { get; set; }
        
        public bool Ranking { get; set; }
    }
}
