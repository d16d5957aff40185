/*
 * Adds no validations; the factory uses it for any question type it does not map to another
 * provider.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class EmptyValidationProvider: ValidationProviderBase
    {
        public EmptyValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        /// <summary>
        /// Passes a null question and null lookup, which works only because FillValidations touches
        /// neither.
        /// </summary>
        public EmptyValidationProvider() : base(null, null)
        {
        }

        public override void FillValidations()
        {
        }
    }
}
