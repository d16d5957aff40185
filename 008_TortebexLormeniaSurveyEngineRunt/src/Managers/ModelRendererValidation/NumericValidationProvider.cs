/*
 * Validates single numeric questions: the required rule with the open-question message, then
 * numeric, precision, scale and range rules, each added only for limits the question defines.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class NumericValidationProvider: ValidationProviderBase
    {
        public NumericValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_OPEN_REQUIRED_11");
            AddNumericValidations();
        }
    }
}
