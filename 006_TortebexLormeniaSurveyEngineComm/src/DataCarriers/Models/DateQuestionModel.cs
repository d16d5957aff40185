/*
 * Date question model with no members of its own; its one constructor passes the visual element,
 * the caller-chosen node type and the custom node data straight to QuestionModel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [Serializable]
    public class DateQuestionModel : QuestionModel
    {
        public DateQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }
    }
}
