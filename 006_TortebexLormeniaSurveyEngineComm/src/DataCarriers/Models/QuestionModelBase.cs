/*
 * Abstract base for the serializable question models, holding an id, three language texts, the
 * node type and optional custom node data. Subclasses call one of two constructors: the full one,
 * or one that copies the id and texts from a visual element and then chains to the full one.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public abstract class QuestionModelBase
    {
        protected QuestionModelBase(string id, LangObj title, LangObj text, LangObj instruction, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData)
        {
            Id = id;
            Title = title;
            Text = text;
            Instruction = instruction;
            NodeType = nodeType;
            CustomNodeTypeData = customNodeTypeData;
        }

        /// <summary>
        /// Maps the element's Comment onto Instruction; visualElement must not be null, because its
        /// members are read before the other constructor runs.
        /// </summary>
        protected QuestionModelBase(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : this(visualElement.Id, visualElement.Title, visualElement.Text, visualElement.Comment, nodeType, customNodeTypeData)
        {
        }

        public string Id { get; set; }

        public LangObj Title { get; set; }

        public LangObj Text { get; set; }

        public LangObj Instruction { get; set; }

        public QuestionnaireNodeType NodeType { get; set; }

        /// <summary>
        /// Null for models built without custom data, such as LoginQuestionModel.
        /// </summary>
        public CustomNodeTypeData CustomNodeTypeData { get; set; }
    }
}
