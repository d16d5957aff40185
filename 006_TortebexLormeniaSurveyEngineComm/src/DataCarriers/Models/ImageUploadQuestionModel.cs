/*
 * Question model for an image upload that adds one flag, CamerOnly, to the shared base data.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public class ImageUploadQuestionModel : QuestionModel
    {
        public bool CamerOnly { get; set; }
        /// <summary>
        /// Forwards the visual element, node type and custom data to the base, then makes the
        /// question editable and optional.
        /// </summary>
        public ImageUploadQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
            ReadOnly = false;
            Required = false;
        }
    }
}
