/*
 * Describes a ranking question: the inherited answer list plus a ranking mode, count settings, a
 * capture-order flag and answer buttons. The text-part constructor always sets
 * QuestionnaireNodeType.Ranking, while the visual-element constructor uses whatever node type the
 * caller passes.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using static Tortebex.Lormenia.LormeniaConstants;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    using System;

    [Serializable]
    public class RankingQuestionModel : QuestionWithAnswersModel, IMultiCountModel, IMultiColumnsModel, IAnswerButtonsModel
    {
        public RankingQuestionModel(string id, LangObj title, LangObj text, LangObj instruction, CustomNodeTypeData customNodeTypeData) : base(id, title, text, instruction, QuestionnaireNodeType.Ranking, customNodeTypeData)
        {
        }
        
        /// <summary>
        /// Unlike the constructor above, this one passes the caller's node type through unchanged.
        /// </summary>
        public RankingQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        public RankingMode RankingMode { get; set; }

        public MultiCountModel MultiCount { get; set; }

        /// <summary>
        /// CaptureOrder and AnswerButtons are independent booleans, both false until set, and
        /// MultiCount stays null until assigned.
        /// </summary>
        public bool CaptureOrder { get; set; }

        public bool AnswerButtons { get; set; }
    }
}
