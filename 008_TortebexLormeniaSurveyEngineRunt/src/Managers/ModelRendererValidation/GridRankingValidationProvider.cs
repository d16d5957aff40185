/*
 * Validates grid ranking questions with a required rule, then a consecutive-ranking rule whose
 * message names the first and last scale texts. It also adds an other-answer rule when any
 * answer's Other field is required.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Validation = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class GridRankingValidationProvider: ValidationProviderBase
    {
        public GridRankingValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_REQUIRED_11");
            GridQuestion gridQuestion = (GridQuestion)Question;
            
            // Scales must hold at least one entry, or indexing throws. With scales labelled 1 to
            // 5, the message bounds are "1" and "5".
            var minGridRanking = gridQuestion.Scales[0].Text;
            var maxGridRanking = gridQuestion.Scales[gridQuestion.Scales.Count - 1].Text;
            AddConsecutiveValidation(minGridRanking, maxGridRanking);

            AddOtherAnswerRequiredValidation();
        }
    }
}
