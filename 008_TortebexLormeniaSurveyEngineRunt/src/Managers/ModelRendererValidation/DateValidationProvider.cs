/*
 * Builds the validation list for date questions: a required rule when the question is marked
 * required, then a Date rule, which the base adds only if the question is a DateQuestion.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Validation = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class DateValidationProvider: ValidationProviderBase
    {
        public DateValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_REQUIRED_11");
            AddDateValidation();
        }
    }
}
