/*
 * Validates single- and multiple-choice questions and serves as the base for text list and
 * ranking: a required rule, selection-count rules if the question exposes them, and the
 * other-answer rule.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class MultiBaseValidationProvider: ValidationProviderBase
    {
        public MultiBaseValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_REQUIRED_11");
            AddMultiItemsSelectedValidations();
            AddOtherAnswerRequiredValidation();
        }
    }
}
