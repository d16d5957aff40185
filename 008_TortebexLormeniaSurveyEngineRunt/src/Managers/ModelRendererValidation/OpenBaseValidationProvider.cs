/*
 * Validates text and open questions: a required rule with the open-question message, plus a
 * maximum-length rule, carrying the limit in its message, when the question defines MaxLength.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class OpenBaseValidationProvider: ValidationProviderBase
    {
        public OpenBaseValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_OPEN_REQUIRED_11");
            AddMaxLengthValidation();
        }
    }
}
