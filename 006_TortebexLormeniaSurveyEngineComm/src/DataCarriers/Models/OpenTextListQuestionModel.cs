/*
 * Describes a list of free-text inputs built on the inherited answer list, with box size, an
 * optional maximum length, count settings, an input affix and right-hand answer text. Both
 * constructors forward to the base; the text-part one fixes the node type to
 * QuestionnaireNodeType.OpenTextList.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [System.Serializable]
    public class OpenTextListQuestionModel : QuestionWithAnswersModel, IMaxLengthModel, IInputListModel, IMultiCountModel, IMultiColumnsModel, IRightText
    {
        /// <summary>
        /// Unlike the visual-element constructor, this one never lets the caller choose the node
        /// type.
        /// </summary>
        public OpenTextListQuestionModel(string id, LangObj title, LangObj text, LangObj instruction, CustomNodeTypeData customNodeTypeData) : base(id, title, text, instruction, QuestionnaireNodeType.OpenTextList, customNodeTypeData)
        {
        }

        public OpenTextListQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        public int Rows { get; set; }

        public int Columns { get; set; }

        /// <summary>
        /// Nullable, so null means no limit is set, which differs from 0; MultiCount and InputAffix
        /// likewise stay null until assigned.
        /// </summary>
        public int? MaxLength { get; set; }

        public MultiCountModel MultiCount { get; set; }

        public InputAffixModel InputAffix { get; set; }

        public bool AnswersHaveRightText { get; set; }
    }
}
