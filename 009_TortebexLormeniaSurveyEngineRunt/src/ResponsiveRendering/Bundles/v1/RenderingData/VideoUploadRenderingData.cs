/*
 * Builds the video upload view model in the constructor and exposes it together with its content
 * template and a fixed CSS class. Unlike the view model, the template is not stored: every read of
 * Template creates a new instance around the same view model.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
    internal class VideoUploadRenderingData : IRenderingData
    {
        #region Private Members

        private readonly VideoUploadViewModel _viewModel = null;

        #endregion

        #region Constructor

        public VideoUploadRenderingData(
            VideoUploadQuestionModel model, 
            PageContext pageContext, 
            QuestionContext questionContext, 
            IResponseReader responseReader, 
            IResourceMessageReader resourceReader)
        {
            var builder = new VideoUploadViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader);
            // The view model is built only once; later reads of ViewModel return this same object.
            _viewModel = builder.Build();
        }

        #endregion

        #region IRenderingData interface implementation

        public QuestionViewModelBase ViewModel => _viewModel;

        /// <summary>
        /// Each access returns a new template instance wrapping the same view model.
        /// </summary>
        public IHtmlTemplate Template => new VideoUploadQuestionContentTemplate(_viewModel);

        /// <summary>
        /// The same literal class is returned for every question of this kind.
        /// </summary>
        public string CssClass => "cf-quesiton--image-upload";

        #endregion
    }
}
