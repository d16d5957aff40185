/*
 * Adapts a multi question to the rendering contract, and all the work happens in the constructor.
 * It builds the MultiViewModel, gets element ids from it through a NodeIdProvider, renders the
 * content markup and wraps it in a div, so every later read of Template returns the same prebuilt
 * object.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    public class MultiRenderingData : IRenderingData
    {
        private readonly MultiViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public MultiRenderingData(MultiQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new MultiViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
            _cssClass = "cf-question--multi";

            // One provider supplies both the wrapper div's id and the ids used inside the content
            // template, which keeps the two consistent.
            var nodeIdProvider = new NodeIdProvider(_viewModel);

            // Render() runs here, once per instance, so the markup reflects the view model as it
            // was at construction.
            _template = new DivWithIdTemplate(nodeIdProvider.QuestionContentId(), new Templates.MultiQuestionContentTemplate(_viewModel, nodeIdProvider).Render(), "cf-question__content");
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
