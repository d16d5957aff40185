/*
 * Reuses the choice rules from its base (required, selection counts and other-answer), then
 * appends a maximum-length rule when the question defines one.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class OpenTextListValidationProvider: MultiBaseValidationProvider
    {
        public OpenTextListValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            base.FillValidations();
            AddMaxLengthValidation();
        }
    }
}
