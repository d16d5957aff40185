/*
 * Geolocation question model with no extra members; its constructor only forwards the visual
 * element, the node type the caller picks and the custom node data.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [Serializable]
    public class GeolocationQuestionModel : QuestionModel
    {
        public GeolocationQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }
    }
}
