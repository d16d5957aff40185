/*
 * Adapts an open question to the rendering contract. It builds an OpenViewModel once from all five
 * inputs and exposes it with an open-question template and a fixed CSS class.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    public class OpenRenderingData : IRenderingData
    {
        private readonly OpenViewModel _viewModel;

        public OpenRenderingData(OpenQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new OpenViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;

        /// <summary>
        /// A new template object over the cached view model is created on each read instead of
        /// being stored in a field.
        /// </summary>
        public IHtmlTemplate Template => new Templates.OpenQuestionContentTemplate(_viewModel);

        public string CssClass => "cf-question--open";
    }
}
