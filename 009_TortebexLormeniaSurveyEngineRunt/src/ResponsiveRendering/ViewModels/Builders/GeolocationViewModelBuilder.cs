/*
 * Adds only validation to a geolocation question's view model. The view model must have a value
 * and that value must pass the geolocation check. Content and node type come unchanged from the
 * base builder.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    /// <summary>
    /// Builds the view model for a geolocation question; the position itself is captured on the
    /// client.
    /// </summary>
    public class GeolocationViewModelBuilder : QuestionViewModelBuilder<GeolocationViewModel, GeolocationQuestionModel>
    {
        public GeolocationViewModelBuilder(GeolocationQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
            : base(model, pageContext, questionContext, responseReader, resourceReader)
        {
        }

        protected override void BuildValidation()
        {
            // This builder uses ValidateRequired, where the email builder uses
            // ValidateInputRequired.
            ViewModel.ValidationRules = ValidationBuilder.ValidateRequired(ViewModel)
                                                         .ValidateGeolocation()
                                                         .Build();
        }
    }
}
