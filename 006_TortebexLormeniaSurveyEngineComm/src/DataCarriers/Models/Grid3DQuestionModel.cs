/*
 * Describes a three-dimensional grid question that holds a set of answer-bearing sub-questions
 * alongside the answer list it inherits. The sub-questions sit in Questions, their codes and mask
 * ids are kept in two string-keyed dictionaries, and independent flags switch multi-grid, header
 * repetition, max-diff and carousel display.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class Grid3DQuestionModel : QuestionWithAnswersModel, IMaxDiffModel
    {
        public Grid3DQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        public bool MultiGrid { get; set; }

        /// <summary>
        /// Map between the question ids and question codes 
        /// of all sub-questions assigned to a Multi-grid.
        /// </summary>
        public Dictionary<string, string> MultiGridQuestionCodes { get; set; }

        /// <summary>
        /// The constructor initialises none of these collections, so Questions and both
        /// dictionaries stay null until a caller assigns them.
        /// </summary>
        public IEnumerable<QuestionWithAnswersModel> Questions { get; set; }

        public Dir QuestionsDir { get; set; }

        public bool RepeatHeaders { get; set; }

        /// <summary>
        /// A bare int that the class never checks against RepeatHeaders or BottomHeaders; left
        /// unset it is 0.
        /// </summary>
        public int HeaderFrequency { get; set; }

        public bool BottomHeaders { get; set; }

        public bool MaxDiff { get; set; }

        public AnswerTextPosition AnswerTextPosition { get; set; }

        public bool Carousel { get; set; }

        /// <summary>
        /// Mapping between questions and mask ids for individual variables.
        /// </summary>
        public Dictionary<string, int> QuestionMaskIds { get; set; }
    }
}
