/*
 * Adapts a RankingViewModel to MultiQuestionContentTemplateBase, exposing the keys of its Values
 * as the selected answer codes and its OtherValues as typed "other" text.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
	using System.Collections.Generic;

    internal class CaptureOrderMultiQuestionContentTemplate : MultiQuestionContentTemplateBase
    { 
        private readonly RankingViewModel _rankingQuestion;

        public CaptureOrderMultiQuestionContentTemplate(RankingViewModel question)
            : base(question, question)
        {
            // The same RankingViewModel goes to both base arguments and is also kept here for the
            // two overrides.
            _rankingQuestion = question;
        }

        protected override IEnumerable<string> SelectedAnswerCodes => _rankingQuestion.Values.Keys;
        protected override IDictionary<string, string> OtherValues => _rankingQuestion.OtherValues;
    }
}
