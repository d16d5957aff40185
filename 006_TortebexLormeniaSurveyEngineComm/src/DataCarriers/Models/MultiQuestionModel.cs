/*
 * Carries a multiple-choice question: the inherited answer list plus options for auto-checking the
 * other answer, count display, answer buttons, a searchable list, and default and refused coded
 * values. The constructor taking text parts always sets QuestionnaireNodeType.Multi, while the
 * visual-element constructor takes the node type from the caller.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    using System;

    [Serializable]
    public class MultiQuestionModel : QuestionWithAnswersModel, IMultiCountModel, IAnswerButtonsModel, IMultiColumnsModel, ISearchableAnswerList
    {
        public MultiQuestionModel(string id, LangObj title, LangObj text, LangObj instruction, CustomNodeTypeData customNodeTypeData) : base(id, title, text, instruction, QuestionnaireNodeType.Multi, customNodeTypeData)
        {
        }

        public MultiQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        /// <summary>Automatically check the 'other' and give focus</summary>
        public bool AutoCheckOther { get; set; }

        /// <summary>
        /// Enables showing count numbers.
        /// </summary>
        public MultiCountModel MultiCount { get; set; }

        public bool AnswerButtons { get; set; }

        public bool SearchableAnswerList { get; set; }
        
        /// <summary>
        /// Both DefaultValue and RefusedValue are plain strings that this class never parses; each
        /// stays null until set.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Refused string coded value, as in "'Dnk"
        /// </summary>
        public string RefusedValue { get; set; }
    }
}
