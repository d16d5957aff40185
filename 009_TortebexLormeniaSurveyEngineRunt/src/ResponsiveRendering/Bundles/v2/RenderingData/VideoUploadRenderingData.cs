/*
 * Adapts a video upload question. It builds a VideoUploadViewModel once from all five inputs and
 * exposes it with a video upload template and a fixed CSS class.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    internal class VideoUploadRenderingData : IRenderingData
    {
        private readonly VideoUploadViewModel _viewModel;

        public VideoUploadRenderingData(VideoUploadQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new VideoUploadViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;

        /// <summary>
        /// A new template object is built around the cached view model on every read.
        /// </summary>
        public IHtmlTemplate Template => new Templates.VideoUploadQuestionContentTemplate(_viewModel);

        public string CssClass => "cf-quesiton--image-upload";
    }
}
