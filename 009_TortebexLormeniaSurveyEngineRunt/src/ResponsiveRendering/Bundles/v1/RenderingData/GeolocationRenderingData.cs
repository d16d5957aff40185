/*
 * Wraps a geolocation question for responsive rendering. Its view model is built once through
 * GeolocationViewModelBuilder. Unlike the other question types, its template is empty, so this
 * type contributes no content markup of its own, only the view model and a CSS class.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
    internal class GeolocationRenderingData : IRenderingData
    {
        /// <summary>
        /// Set only in the constructor. ViewModel returns it directly.
        /// </summary>
        private readonly GeolocationViewModel _viewModel;

        public GeolocationRenderingData(GeolocationQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // The builder runs once, here. Its output is the only question-specific data this
            // object carries.
            _viewModel = new GeolocationViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel { get { return _viewModel; } }

        /// <summary>
        /// An empty template is returned on every read, so nothing here renders the question body
        /// from the view model.
        /// </summary>
        public IHtmlTemplate Template { get { return new EmptyHtmlTemplate(); } }
        public string CssClass { get { return "cf-quesiton--geolocation"; } }
    }
}
