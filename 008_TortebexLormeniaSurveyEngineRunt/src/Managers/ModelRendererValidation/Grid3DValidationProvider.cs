/*
 * Validates 3D grid questions: adds the grid's own required rule, then builds validations for each
 * sub-question through the factory.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public class Grid3DValidationProvider: ValidationProviderBase
    {
        public Grid3DValidationProvider(Question question, Func<string, string> getResourceText) : 
            base(question, getResourceText)
        {
        }

        public override void FillValidations()
        {
            AddRequiredValidation("WI_REQUIRED_11");

            // Each sub-question gets a fresh Validations list and its own type-specific provider;
            // null sub-questions are skipped inside CreateValidations.
            foreach (var subquestion in ((Grid3DQuestion)Question).Questions)
            {
                CreateValidations(subquestion, GetResourceText);
            }
        }
    }
}
