/*
 * Single numeric-input question that adds a column count, a NumericModel for the numeric settings,
 * and slider flags to the ReadOnly and Required flags from QuestionModel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    using System;

    [Serializable]
    public class NumericQuestionModel : QuestionModel, INumericModel, ISliderModel
    {
        public NumericQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        /// <summary>
        /// Columns is not range-checked and is 0 when unset, while Numeric stays null until
        /// assigned.
        /// </summary>
        public int Columns { get; set; }

        public NumericModel Numeric { get; set; }

        public bool Slider { get; set; }

        public bool SliderIsVertical { get; set; }
    }
}
