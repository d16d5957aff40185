/*
 * Adapts a MultiViewModel to MultiQuestionContentTemplateBase. It exposes the view model's
 * selected codes, other-answer texts and answer-button flag through the base's overridable
 * members.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
 using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
 using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
 using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
 using System.Collections.Generic;

    internal class MultiQuestionContentTemplate : MultiQuestionContentTemplateBase
    {
        /// <summary>
        /// Keeps the typed view model so the overrides can read multi-choice data.
        /// </summary>
        private readonly MultiViewModel _multiQuestion;
        
        protected override IEnumerable<string> SelectedAnswerCodes => _multiQuestion.Values;
        
        protected override IDictionary<string, string> OtherValues => _multiQuestion.OtherValues;
        
        protected override bool isAnswerButtons => _multiQuestion.AnswerButtons;

        /// <summary>
        /// Passes the same view model for all three of the base's question parameters.
        /// </summary>
        public MultiQuestionContentTemplate(MultiViewModel question, INodeIdProvider nodeIdProvider) : base(question,question,question, nodeIdProvider)
        {
            _multiQuestion = question;
        }
    }
}
