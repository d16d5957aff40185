/*
 * Informational node model that derives directly from QuestionModelBase, so it has no ReadOnly or
 * Required flag; its constructor only forwards its arguments.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using ParseTree;
    using VisualElements;

    [Serializable]
    public class InfoQuestionModel : QuestionModelBase
    {
        public InfoQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }
    }
}
