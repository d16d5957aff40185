/*
 * Provides rendering data for a geolocation question. The geolocation builder turns the model,
 * contexts and readers into a view model once at construction. The properties return that view
 * model, a template and a fixed CSS class.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class GeolocationRenderingData : IRenderingData
    {
        private readonly GeolocationViewModel _viewModel;

        public GeolocationRenderingData(GeolocationQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
        {
            _viewModel = new GeolocationViewModelBuilder(model,
                                                         pageContext,
                                                         questionContext,
                                                         responseReader,
                                                         resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// Returns a new EmptyHtmlTemplate on each read rather than a content template built from
        /// the view model, so the view model is not passed to any template in this class.
        /// </summary>
        public IHtmlTemplate Template => new EmptyHtmlTemplate(); 
        public string CssClass => "cf-quesiton--geolocation";
    }
}
