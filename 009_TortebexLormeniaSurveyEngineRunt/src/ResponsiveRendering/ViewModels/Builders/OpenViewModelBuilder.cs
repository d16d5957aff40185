/*
 * Builds the view model for a single open-text question. After the base content, it reads the
 * current answer under the question's id and copies the box rows and columns, the password flag
 * and the max-length setting. Validation checks required input and then max length.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public class OpenViewModelBuilder : QuestionViewModelBuilder<OpenViewModel, OpenQuestionModel>
    {
        public OpenViewModelBuilder(OpenQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
            : base(model, pageContext, questionContext, responseReader, resourceReader)
        {
        }

        protected override void BuildContent()
        {
            base.BuildContent();
            // The stored response is looked up by Model.Id, and whatever the reader returns,
            // including null or empty, becomes the shown value unchanged.
            ViewModel.Value = ResponseReader.GetDisplayValue(Model.Id);
            ViewModel.Rows = Model.Rows;
            ViewModel.Columns = Model.Columns;
            ViewModel.Password = Model.Password;
            ViewModel.MapMaxLength(Model);
        }

        protected override void BuildValidation()
        {
            ViewModel.ValidationRules = ValidationBuilder.ValidateInputRequired(ViewModel)
                                                         .ValidateMaxLength(ViewModel)
                                                         .Build();
        }
    }
}
