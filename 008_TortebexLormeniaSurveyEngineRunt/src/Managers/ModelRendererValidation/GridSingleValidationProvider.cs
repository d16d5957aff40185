/*
 * Validates single-choice grids and grid blocks: a required rule when the question is required,
 * plus an other-answer rule if any answer has a required Other field.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Validation = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class GridSingleValidationProvider: ValidationProviderBase
    {
        public GridSingleValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_REQUIRED_11");
            AddOtherAnswerRequiredValidation();
        }
    }
}
