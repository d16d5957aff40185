/*
 * Email question model that adds nothing to QuestionModel; the constructor hands the visual
 * element, node type and custom node data to the base unchanged.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [Serializable]
    public class EmailQuestionModel : QuestionModel
    {
        public EmailQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }
    }
}
