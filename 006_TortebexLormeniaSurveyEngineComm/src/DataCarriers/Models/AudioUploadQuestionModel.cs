/*
 * Question model for an audio upload that adds minimum and maximum durations, in seconds, to the
 * shared base data.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public class AudioUploadQuestionModel : QuestionModel
    {
        public int MinDurationInSeconds { get; set; }
        public int MaxDurationInSeconds { get; set; }
        /// <summary>
        /// Forwards everything to the base, then makes the question editable and optional; both
        /// durations stay 0 until a caller sets them.
        /// </summary>
        public AudioUploadQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType, CustomNodeTypeData customNodeTypeData) : base(visualElement, nodeType, customNodeTypeData)
        {
            ReadOnly = false;
            Required = false;
        }
    }
}
