/*
 * Adapts an audio upload question to the IRenderingData contract. The constructor runs the audio
 * upload builder once over the model, the page and question contexts, the response reader and the
 * resource reader. The three properties then expose that single view model, a content template
 * over it and a fixed CSS class.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class AudioUploadRenderingData : IRenderingData
    {
        private readonly AudioUploadViewModel _viewModel;

        public AudioUploadRenderingData(AudioUploadQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
        {
            // The view model is built eagerly here, so an exception thrown by the builder is
            // thrown from this constructor, not from a later property read.
            _viewModel = new AudioUploadViewModelBuilder(model,
                                                         pageContext,
                                                         questionContext,
                                                         responseReader,
                                                         resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => new Templates.AudioUploadQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-quesiton--image-upload";
    }
}
