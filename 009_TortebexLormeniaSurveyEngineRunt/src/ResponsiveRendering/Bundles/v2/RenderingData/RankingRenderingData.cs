/*
 * Selects one of four ranking layouts in the constructor using flags on the built view model, and
 * stores the matching template and CSS class. The checks run in a fixed order: CaptureOrder, then
 * RankByDrag, then RankByNumber, then a default. Only the first true flag counts. Two branches
 * wrap rendered markup in a div that carries an id, using a NodeIdProvider. The other two pass the
 * view model to a template directly.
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
    internal class RankingRenderingData : IRenderingData
    {
        private readonly RankingViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public RankingRenderingData(RankingQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new RankingViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
            // For example, a view model with both CaptureOrder and RankByDrag true takes this
            // branch and is rendered with the capture-order multi template.
            if (_viewModel.CaptureOrder)
            {
                var nodeIdProvider = new NodeIdProvider(_viewModel);

                _template = new DivWithIdTemplate(
                    nodeIdProvider.QuestionContentId(),
                    new Templates.CaptureOrderMultiQuestionContentTemplate(_viewModel, nodeIdProvider).Render(),
                    "cf-question__content");

                // This branch uses the multi question's CSS class, and the rank-by-number branch
                // uses the numeric list class, instead of ranking-specific ones.
                _cssClass = "cf-question--multi";
            }
            else if (_viewModel.RankByDrag)
            {
                _template = new Templates.DragNDropRankingQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--dnd-ranking";
            }
            else if (_viewModel.RankByNumber)
            {
                var nodeIdProvider = new NodeIdProvider(_viewModel);

                _template = new DivWithIdTemplate(
                    nodeIdProvider.QuestionContentId(),
                    new Templates.RankByNumberContentTemplate(_viewModel, nodeIdProvider).Render(),
                    "cf-question__content");
                _cssClass = "cf-question--numeric-list";
            }
            else
            {
                _template = new Templates.RankingQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--ranking";
            }
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
