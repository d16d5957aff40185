/*
 * Builds the view model for multi-choice questions. After the shared question-with-answers
 * content, it copies the multi-count settings, works out which answer codes are selected and what
 * other-specify text each answer holds, and copies the default and refused values. Validation is
 * put together on its own as a chain of required, multi-count and other rules. Concrete builders
 * choose the view model type T, which must derive from MultiViewModelBase and have a parameterless
 * constructor.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public abstract class MultiViewModelBuilderBase<T> : QuestionWithAnswersViewModelBuilder<T, MultiQuestionModel> where T : MultiViewModelBase, new()
    {
        protected MultiViewModelBuilderBase(MultiQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
            : base(model, pageContext, questionContext, responseReader, resourceReader)
        {
        }

        protected MultiViewModelBuilderBase(MultiQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader,
                                        IAnswersAndGroupsBuilder<MultiQuestionModel> answersAndGroupsBuilder)
            : base(model, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
        {
        }

        protected override void BuildContent()
        {
            // The base content runs first, and the steps after it read ViewModel.Answers and write
            // onto the same ViewModel.
            base.BuildContent();
            ViewModel.MapMultiCount(Model);
            BuildValues();
        }

        private void BuildValues()
        {
            // An answer counts as selected only when its field's display value is exactly "1". A
            // "0", an empty value or any other text leaves its code out, so answers A and B whose
            // fields read "1" and "0" give Values [A].
            ViewModel.Values = ViewModel.Answers.Where(answer => ResponseReader.GetDisplayValue(answer.FieldName) == "1")
                                                .Select(answer => answer.Code)
                                                .ToList();
            // Only answers flagged IsOther are read, keyed by answer code. A null or empty other
            // text drops the entry, and two such answers with the same code make ToDictionary
            // throw.
            ViewModel.OtherValues = ViewModel.Answers.Where(answer => answer.IsOther)
                                                    .Select(answer => new System.Collections.Generic.KeyValuePair<string, string>(answer.Code, ResponseReader.GetDisplayValue(answer.OtherFieldName)))
                                                    .Where(pair => !string.IsNullOrEmpty(pair.Value))
                                                    .ToDictionary(pair => pair.Key, pair => pair.Value);

            ViewModel.DefaultValue = Model.DefaultValue;
            ViewModel.RefusedValue = Model.RefusedValue;
        }

        protected override void BuildValidation()
        {
            ViewModel.ValidationRules = ValidationBuilder.ValidateRequired(ViewModel)
                                                         .ValidateMultiCount(ViewModel)
                                                         .ValidateOther(ViewModel)
                                                         .Build();
        }
    }
}
