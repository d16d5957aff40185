/*
 * Builds the view model for a list of open-text inputs, one per answer. After the base answer
 * content, it fills the entered texts and other-specify texts keyed by answer code. It then copies
 * the box rows and columns, max length, count, affix and column settings. Validation chains
 * input-required, multi-count, other and max-length rules before Build.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public class OpenTextListViewModelBuilder : QuestionWithAnswersViewModelBuilder<OpenTextListViewModel, OpenTextListQuestionModel>
    {
        public OpenTextListViewModelBuilder(OpenTextListQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
            : base(model, pageContext, questionContext, responseReader, resourceReader)
        {
        }

        public OpenTextListViewModelBuilder(OpenTextListQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader,
                                        IAnswersAndGroupsBuilder<OpenTextListQuestionModel> answersAndGroupsBuilder)
            : base(model, pageContext, questionContext, responseReader, resourceReader, answersAndGroupsBuilder)
        {
        }

        protected override void BuildContent()
        {
            base.BuildContent();
            // Values are taken from ViewModel.Answers as it stands once the base content has been
            // built.
            BuildValues();
            ViewModel.Rows = Model.Rows;
            ViewModel.Columns = Model.Columns;
            ViewModel.MapMaxLength(Model);
            ViewModel.MapMultiCount(Model);
            ViewModel.MapInputAffix(Model);
            ViewModel.MapMultiColumns(Model);
            ViewModel.AnswersHaveRightText = Model.AnswersHaveRightText;
        }

        private void BuildValues()
        {
            // An answer is kept when its field's display value is neither null nor empty, so " "
            // is kept but "" is not. The display value is read a second time for the stored value,
            // and a repeated answer code makes ToDictionary throw.
            ViewModel.Values = ViewModel.Answers.Where(answer => !string.IsNullOrEmpty(ResponseReader.GetDisplayValue(answer.FieldName)))
                                                .ToDictionary(answer => answer.Code, answer => ResponseReader.GetDisplayValue(answer.FieldName));
            // Answers with no Other object, or whose other text is null, empty or only whitespace,
            // get no entry. An answer coded X with other text "shop" gives the pair X → "shop".
            ViewModel.OtherValues = ViewModel.Answers.Where(answer => !string.IsNullOrWhiteSpace(answer.Other?.Value))
                        .ToDictionary(answer => answer.Code, answer => answer.Other.Value);
        }

        protected override void BuildValidation()
        {
            ViewModel.ValidationRules = ValidationBuilder.ValidateInputRequired(ViewModel)
                                                         .ValidateMultiCount(ViewModel)
                                                         .ValidateOther(ViewModel)
                                                         .ValidateMaxLength(ViewModel)
                                                         .Build();
        }
    }
}
