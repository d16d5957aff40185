/*
 * Maps a question's QuestionType to the provider that adds the validation rules for that type.
 * Callers then run FillValidations on the result, as CreateValidations in the base class does.
 */
using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation
{
    public static class ModelRendererValidationProviderFactory
    {
        public static ValidationProviderBase CreateValidationProvider(Question question, Func<string, string> getResourceText)
        {
            // question must not be null, since its QuestionType is read first; CreateValidations
            // checks for null before calling here.
            switch (question.QuestionType)
            {
                // Several types share a provider: Text and Open use the open-text rules,
                // SingleChoice and MultipleChoice the choice rules, Grid3D and Grid3DLoop the
                // per-sub-question rules, and GridSingle and GridBlock the single-grid rules.
                case (QuestionType.Text):
                case (QuestionType.Open):
                    return new OpenBaseValidationProvider(question, getResourceText);
                case (QuestionType.Date):
                    return new DateValidationProvider(question, getResourceText);
                case (QuestionType.Numeric):
                    return new NumericValidationProvider(question, getResourceText);
                case (QuestionType.SingleChoice):
                case (QuestionType.MultipleChoice):
                    return new MultiBaseValidationProvider(question, getResourceText);
                case (QuestionType.Ranking):
                    return new RankingValidationProvider(question, getResourceText);
                case (QuestionType.TextList):
                    return new OpenTextListValidationProvider(question, getResourceText);
                case (QuestionType.NumericList):
                    return new NumericListValidationProvider(question, getResourceText);
                case (QuestionType.Grid3D):
                case (QuestionType.Grid3DLoop):
                    return new Grid3DValidationProvider(question, getResourceText);
                case (QuestionType.GridRanking):
                    return new GridRankingValidationProvider(question, getResourceText);
                case (QuestionType.GridSingle):
                case (QuestionType.GridBlock):
                    return new GridSingleValidationProvider(question, getResourceText);
                case (QuestionType.Hierarchy):
                    return new HierarchyValidationProvider(question, getResourceText);
                // Any other type gets a provider that adds nothing and is built without the
                // question or lookup, so its Validations list stays empty.
                default:
                    return new EmptyValidationProvider();
            }
        }  
    }
}
