/*
 * Carries the settings for a code-capture question: a camera-only flag and a rows-by-columns size,
 * added to the ReadOnly and Required flags inherited from QuestionModel.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

    [Serializable]
    public class CodeCaptureQuestionModel : QuestionModel
    {
        public CodeCaptureQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
        }

        public bool CameraOnly { get; set; }

        /// <summary>
        /// Rows and Columns are plain ints with no range check, so both are 0 until assigned.
        /// </summary>
        public int Rows { get; set; }

        public int Columns { get; set; }
    }
}
