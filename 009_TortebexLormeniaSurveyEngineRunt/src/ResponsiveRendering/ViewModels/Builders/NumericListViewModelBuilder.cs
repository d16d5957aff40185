/*
 * Builds the view model for a list of numeric inputs, one per answer. It takes the shared answer
 * content from the base builder and fills the entered numbers and other-specify texts, keyed by
 * answer code. It then copies the auto-sum, numeric, count, sum, affix, column and slider settings
 * from the question model. Validation chains input-required, numeric, multi-count, multi-sum and
 * other rules before Build.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public class NumericListViewModelBuilder : QuestionWithAnswersViewModelBuilder<NumericListViewModel, NumericListQuestionModel>
    {
        public NumericListViewModelBuilder(NumericListQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
            : base(model, pageContext, questionContext, responseReader, resourceReader)
        {
        }

        public NumericListViewModelBuilder(NumericListQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader,
                                        IAnswersAndGroupsBuilder<NumericListQuestionModel> answersAndGroupsBuilder)
            : base(model, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
        {
        }

        protected override void BuildContent()
        {
            base.BuildContent();
            BuildValues();
            ViewModel.AutoSum = Model.AutoSum;
            // A non-null override wins and is turned into text with ToString; otherwise the
            // model's plain label is used.
            ViewModel.AutoSumTotalLabel = Model.AutoSumTotalLabelOverride != null ? Model.AutoSumTotalLabelOverride.ToString() : Model.AutoSumTotalLabel;
            ViewModel.MapNumeric(Model);
            ViewModel.MapMultiCount(Model);
            ViewModel.MapMultiSum(Model);
            ViewModel.MapInputAffix(Model);
            ViewModel.MapMultiColumns(Model);
            ViewModel.AnswersHaveRightText = Model.AnswersHaveRightText;
            ViewModel.Slider = Model.Slider;
            ViewModel.SliderIsVertical = Model.SliderIsVertical;
            // The no-response resource is looked up and then indexed by the page's language id to
            // pick the text for that language.
            ViewModel.SliderNoResponseText = ResourceReader.GetResource("WI_NO_RESPONSE")[PageContext.LanguageId];
        }

        private void BuildValues()
        {
            // Answers whose field display value is null or empty are left out, but a
            // whitespace-only value such as " " is kept. The reader is called a second time for
            // the stored value, and duplicate answer codes make ToDictionary throw.
            ViewModel.Values = ViewModel.Answers.Where(answer => !string.IsNullOrEmpty(ResponseReader.GetDisplayValue(answer.FieldName)))
                                                .ToDictionary(answer => answer.Code, answer => ResponseReader.GetDisplayValue(answer.FieldName));

            // The null-conditional skips answers that have no Other object. Unlike Values, this
            // drops a whitespace-only text, so an other text of " " yields no entry.
            ViewModel.OtherValues = ViewModel.Answers.Where(answer => !string.IsNullOrWhiteSpace(answer.Other?.Value))
                                    .ToDictionary(answer => answer.Code, answer => answer.Other.Value);
        }

        protected override void BuildValidation()
        {
            ViewModel.ValidationRules = ValidationBuilder.ValidateInputRequired(ViewModel)
                                                         .ValidateNumeric(ViewModel)
                                                         .ValidateMultiCount(ViewModel)
                                                         .ValidateMultiSum(ViewModel)
                                                         .ValidateOther(ViewModel)
                                                         .Build();
        }
    }
}
