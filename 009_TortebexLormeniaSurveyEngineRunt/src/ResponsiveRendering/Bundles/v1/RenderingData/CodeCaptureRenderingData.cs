/*
 * Wraps a code capture question for responsive rendering. The constructor runs
 * CodeCaptureViewModelBuilder once and stores the result. The IRenderingData members expose that
 * view model, a code capture content template over it, and a constant CSS class.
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
    internal class CodeCaptureRenderingData : IRenderingData
    {
        /// <summary>
        /// Set only in the constructor and shared by the ViewModel and Template getters.
        /// </summary>
        private readonly CodeCaptureViewModel _viewModel;

        public CodeCaptureRenderingData(CodeCaptureQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // This is the only place the builder runs, so all consumers of this object see one
            // built view model.
            _viewModel = new CodeCaptureViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel { get { return _viewModel; } }

        /// <summary>
        /// Each read creates a new template instance, but the wrapped view model stays the same.
        /// </summary>
        public IHtmlTemplate Template { get { return new Templates.CodeCaptureQuestionContentTemplate(_viewModel); } }
        public string CssClass { get { return "cf-question--code-capture"; } }
    }
}
