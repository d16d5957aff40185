/*
 * Adapts an open text list question. The view model is built once in the constructor, but the
 * wrapped content template is produced again each time Template is read.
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
    internal class OpenTextListRenderingData : IRenderingData
    {
        private readonly OpenTextListViewModel _viewModel;

        public OpenTextListRenderingData(OpenTextListQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new OpenTextListViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;

        public IHtmlTemplate Template
        {
            // Each read creates a new NodeIdProvider, calls Render() on the content template and
            // wraps the result in a div. Reading Template twice therefore renders the markup twice
            // from the view model as it stands at that moment.
            get
            {
                var nodeIdProvider = new NodeIdProvider(_viewModel);

                return new DivWithIdTemplate(nodeIdProvider.QuestionContentId(), new Templates.OpenTextListContentTemplate(_viewModel, nodeIdProvider).Render(), "cf-question__content");
            }
        }

        public string CssClass => "cf-question--open-list";
    }
}
