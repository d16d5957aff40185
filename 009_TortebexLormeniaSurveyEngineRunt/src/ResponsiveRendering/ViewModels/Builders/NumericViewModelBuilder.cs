/*
 * Builds the view model for a single numeric question. After the base content, it takes the
 * current answer from the response reader under the question's id and maps the numeric settings.
 * It then sets up the slider with the no-response text for the page's language, and validation
 * checks required input followed by the numeric rules.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public class NumericViewModelBuilder : QuestionViewModelBuilder<NumericViewModel, NumericQuestionModel>
    {
        public NumericViewModelBuilder(NumericQuestionModel model,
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
            ViewModel.Value = ResponseReader.GetDisplayValue(Model.Id);
            ViewModel.MapNumeric(Model);
            // The same model is passed for both model parameters, and the no-response text is
            // picked by the page's language id.
            ViewModel.MapNumericSlider(Model, Model, ResourceReader.GetResource("WI_NO_RESPONSE")[PageContext.LanguageId]);
        }

        protected override void BuildValidation()
        {
            ViewModel.ValidationRules = ValidationBuilder.ValidateInputRequired(ViewModel)
                                                         .ValidateNumeric(ViewModel)
                                                         .Build();
        }
    }
}
