/*
 * Abstract base for the question models here that carry an answer list, such as the grid, multi,
 * numeric-list, open-text-list, ranking and 3D grid models. Besides the answer collection it holds
 * the answer mask id and direction, the sizes for the other-answer and list layouts, and the
 * display order for answers and groups. Its constructors only forward to QuestionModel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using System.Collections.Generic;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [Serializable]
    public abstract class QuestionWithAnswersModel : QuestionModel
    {
        protected QuestionWithAnswersModel(string id, LangObj title, LangObj text, LangObj instruction, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(id, title, text, instruction, nodeType, customNodeTypeData)
        {
        }

        protected QuestionWithAnswersModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        /// <summary>
        /// Answers has no initialiser and stays null until assigned, so readers must handle a
        /// missing list.
        /// </summary>
        public IEnumerable<AnswerModel> Answers { get; set; }

        public int AnswersMaskId { get; set; }

        public Dir AnswersDir { get; set; }

        public int OtherColumns { get; set; }

        public int OtherRows { get; set; }

        public int ListRows { get; set; }

        public int ListColumns { get; set; }

        /// <summary>
        /// A plain flag stored per question; this class does nothing with it when the question is
        /// used inside a 3D grid's Questions.
        /// </summary>
        public bool KeepPositionIn3DGrid { get; set; }

        public TraverseOrderType AnswerListDisplayOrder { get; set; }

        public TraverseOrderType GroupDisplayOrder { get; set; }

        public GroupType GroupType { get; set; }
    }
}
