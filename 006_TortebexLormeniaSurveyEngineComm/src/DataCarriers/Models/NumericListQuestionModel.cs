/*
 * Describes a numeric-list question: the inherited answer list combined with numeric rules, count
 * and sum settings, an input affix, slider options and an auto-sum total label. Of its two
 * constructors, the one built from text parts always sets QuestionnaireNodeType.NumericList, and
 * the other takes the node type from the caller.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    using System;

    [Serializable]
    public class NumericListQuestionModel : QuestionWithAnswersModel, INumericModel, IMultiCountModel, IMultiSumModel, IInputListModel, IMultiColumnsModel, IRightText, ISliderModel
    {
        /// <summary>
        /// These four feature objects have no initialiser, so each is null until assigned.
        /// </summary>
        public MultiSumModel MultiSum { get; set; }

        public NumericModel Numeric { get; set; }

        public MultiCountModel MultiCount { get; set; }

        public InputAffixModel InputAffix { get; set; }

        public bool Slider { get; set; }

        public bool SliderIsVertical { get; set; }

        public bool AutoSum { get; set; }

        public bool AnswersHaveRightText { get; set; }

        /// <summary>
        /// Marked Obsolete, so any use raises a compiler warning; the replacement the attribute
        /// names is the XlatStr property below.
        /// </summary>
        [Obsolete("AutoSumTotalLabel is deprecated, please use AutoSumTotalLabelOverride instead.")]
        public string AutoSumTotalLabel { get; set; }

        public XlatStr AutoSumTotalLabelOverride { get; set; }

        public NumericListQuestionModel(string id, LangObj title, LangObj text, LangObj instruction, CustomNodeTypeData customNodeTypeData) 
            : base(id, title, text, instruction, QuestionnaireNodeType.NumericList, customNodeTypeData)
        {
        }

        public NumericListQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }
    }
}
