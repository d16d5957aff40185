/*
 * Wraps an image upload question for rendering. The image upload builder runs once in the
 * constructor over the model, both contexts and the two readers. The properties then return that
 * view model, a content template built over it and a constant CSS class.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class ImageUploadRenderingData : IRenderingData
    {
        private readonly ImageUploadViewModel _viewModel;

        public ImageUploadRenderingData(ImageUploadQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
        {
            // Because the view model is built in the constructor, the object is complete as soon
            // as it exists, and later property reads do no building work.
            _viewModel = new ImageUploadViewModelBuilder(model,
                                                         pageContext,
                                                         questionContext,
                                                         responseReader,
                                                         resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => new Templates.ImageUploadQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-quesiton--image-upload";
    }
}
