/*
 * Adds the base choice rules for ranking questions, then a consecutive rule whose message bounds
 * are the first and last answer texts.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class RankingValidationProvider: MultiBaseValidationProvider
    {
        public RankingValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            base.FillValidations();
            
            RankingQuestion rankingQuestion = (RankingQuestion)Question;
            var answers = ((QuestionWithAnswers)rankingQuestion).Answers;
            // Answers must be non-empty, or indexing throws. With answers A, B and C, the bounds
            // are "A" and "C".
            var minRanking = answers[0].Text;
            var maxRanking = answers[answers.Count - 1].Text;
            AddConsecutiveValidation(minRanking, maxRanking);
        }
    }
}
