/*
 * Fills an email question's view model in two overridden steps: content gets the stored display
 * value for the question's id on top of the base content, and validation chains a required-input
 * rule with an email format rule.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    /// <summary>
    /// Builds the view model for an email input from the stored answer text.
    /// </summary>
    public class EmailViewModelBuilder : QuestionViewModelBuilder<EmailViewModel, EmailQuestionModel>
    {
        public EmailViewModelBuilder(EmailQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
            : base(model, pageContext, questionContext, responseReader, resourceReader)
        {
        }

        protected override void BuildContent()
        {
            // Base content is filled first, and the answer value is then added to it.
            base.BuildContent();
            ViewModel.Value = ResponseReader.GetDisplayValue(Model.Id);
        }

        protected override void BuildValidation()
        {
            // Rules are applied in chain order, required input first and then email format. Build
            // turns the chain into the list the view model carries.
            ViewModel.ValidationRules = ValidationBuilder.ValidateInputRequired(ViewModel)
                                                         .ValidateEmail()
                                                         .Build();
        }
    }
}
