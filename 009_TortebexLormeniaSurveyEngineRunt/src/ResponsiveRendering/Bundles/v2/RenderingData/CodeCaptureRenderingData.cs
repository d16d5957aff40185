/*
 * Wraps a code capture question for rendering. The constructor feeds the question model, both
 * contexts and the two readers to the code capture builder once. The properties then hand the
 * stored view model to callers, along with a content template wrapped around it and a fixed CSS
 * class.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class CodeCaptureRenderingData : IRenderingData
    {
        private readonly CodeCaptureViewModel _viewModel;

        public CodeCaptureRenderingData(CodeCaptureQuestionModel model,
                                        PageContext pageContext,
                                        QuestionContext questionContext,
                                        IResponseReader responseReader,
                                        IResourceMessageReader resourceReader)
        {
            _viewModel = new CodeCaptureViewModelBuilder(model,
                                                         pageContext,
                                                         questionContext,
                                                         responseReader,
                                                         resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// Expression-bodied, so each read of Template constructs a fresh template object around
        /// the same stored view model; the view model itself is never rebuilt.
        /// </summary>
        public IHtmlTemplate Template => new ResponsiveRendering.Templates.CodeCaptureQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-question--code-capture";
    }
}
