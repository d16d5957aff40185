/*
 * Adapts the shared answer-button multi-select template to a multi-choice question. Its Values
 * collection is read directly as the selected answer codes, and its OtherValues supplies the typed
 * other texts.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.Collections.Generic;
    using ViewModels;

    internal class AnswerButtonsMultiQuestionContentTemplate : AnswerButtonsMultiQuestionContentTemplateBase
    {
        private readonly MultiViewModel _multiQuestion;

        protected override IEnumerable<string> SelectedAnswerCodes => _multiQuestion.Values;

        protected override IDictionary<string, string> OtherValues => _multiQuestion.OtherValues;

        public AnswerButtonsMultiQuestionContentTemplate(MultiViewModel question) : base(question, question)
        {
            _multiQuestion = question;
        }
    }
}
