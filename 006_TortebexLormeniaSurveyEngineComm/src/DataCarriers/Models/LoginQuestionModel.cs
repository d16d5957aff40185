/*
 * Question model for a login step that adds two flags, OnlyUserId and LoginFalied.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public class LoginQuestionModel : QuestionModel
    {
        public bool OnlyUserId { get; set; }
        public bool LoginFalied { get; set; }
        /// <summary>
        /// Takes no custom node data and passes null to the base; unlike the upload models, it
        /// marks the question as required.
        /// </summary>
        public LoginQuestionModel(VisualElement visualElement, QuestionnaireNodeType nodeType) : base(visualElement, nodeType, null)
        {
            ReadOnly = false;
            Required = true;
        }
    }
}
