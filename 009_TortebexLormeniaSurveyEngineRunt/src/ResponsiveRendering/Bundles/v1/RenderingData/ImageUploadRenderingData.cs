/*
 * Builds an image upload view model once in the constructor and exposes it with a content template
 * and a fixed CSS class. The view model is the only stored state, and nothing here branches on its
 * contents.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
	class ImageUploadRenderingData : IRenderingData
	{
		private readonly ImageUploadViewModel _viewModel;

		public ImageUploadRenderingData(ImageUploadQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			_viewModel = new ImageUploadViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
		}

        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// Template is expression-bodied, so each read constructs a new
        /// ImageUploadQuestionContentTemplate over the same stored view model rather than returning
        /// a cached one.
        /// </summary>
        public IHtmlTemplate Template => new ImageUploadQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-quesiton--image-upload";
    }
}
