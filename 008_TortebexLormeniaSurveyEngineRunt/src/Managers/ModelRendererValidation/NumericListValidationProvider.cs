/*
 * Validates numeric list questions in this order: required rule, numeric format and limit rules,
 * selection-count rules, sum rules, then the other-answer rule. Each group is added only when the
 * question implements the matching interface.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class NumericListValidationProvider: ValidationProviderBase
    {
        public NumericListValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_OPEN_REQUIRED_11");
            AddNumericValidations();
            
            AddMultiItemsSelectedValidations();
            AddMultiSumValidation();

            AddOtherAnswerRequiredValidation();
        }
    }
}
