/*
 * Adapts the shared answer-button multi-select template to a ranking question. The selected codes
 * are the keys of the ranking's Values map, and the typed other texts come from its OtherValues.
 * The same question object fills both base parameters.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.Collections.Generic;
    using ViewModels;

    internal class AnswerButtonsCaptureOrderMultiQuestionContentTemplate : AnswerButtonsMultiQuestionContentTemplateBase
    {
        private readonly RankingViewModel _rankingQuestion;

        protected override IEnumerable<string> SelectedAnswerCodes => _rankingQuestion.Values.Keys;

        protected override IDictionary<string, string> OtherValues => _rankingQuestion.OtherValues;

        public AnswerButtonsCaptureOrderMultiQuestionContentTemplate(RankingViewModel question) : base(question, question)
        {
            _rankingQuestion = question;
        }
    }
}
