/*
 * Wraps an audio upload question for responsive rendering. The constructor builds the view model
 * once through AudioUploadViewModelBuilder. The IRenderingData members then hand out that view
 * model, a content template built on it, and a fixed CSS class.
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
    internal class AudioUploadRenderingData : IRenderingData
    {
        /// <summary>
        /// Set only in the constructor. The ViewModel and Template members both read this one
        /// instance.
        /// </summary>
        private readonly AudioUploadViewModel _viewModel;

        public AudioUploadRenderingData(AudioUploadQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // The builder is invoked only here. Every later read of ViewModel or Template sees
            // this one build result.
            _viewModel = new AudioUploadViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel { get { return _viewModel; } }

        /// <summary>
        /// Each read creates a new template object, but all of them wrap the same view model.
        /// </summary>
        public IHtmlTemplate Template { get { return new AudioUploadQuestionContentTemplate(_viewModel); } }
        public string CssClass { get { return "cf-quesiton--image-upload"; } }
    }
}
