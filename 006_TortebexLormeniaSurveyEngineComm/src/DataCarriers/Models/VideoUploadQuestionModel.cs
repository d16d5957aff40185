/*
 * Question model for a video upload that adds minimum and maximum durations in seconds. The
 * constructor hands its arguments to QuestionModel and then sets ReadOnly and Required to false.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable]
    public class VideoUploadQuestionModel : QuestionModel
    {
        public int MinDurationInSeconds { get; set; }
        public int MaxDurationInSeconds { get; set; }
        
        public VideoUploadQuestionModel(
            VisualElement visualElement, 
            QuestionnaireNodeType nodeType, 
            CustomNodeTypeData customNodeTypeData)
            : base(visualElement, nodeType, customNodeTypeData)
        {
            // Runs after the base constructor, so these values replace whatever QuestionModel
            // assigned.
            ReadOnly = false;
            Required = false;
        }
    }
}
