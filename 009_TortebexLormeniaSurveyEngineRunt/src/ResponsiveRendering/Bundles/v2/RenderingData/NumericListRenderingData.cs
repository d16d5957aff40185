/*
 * Chooses between two layouts for a numeric list question using the built view model's Slider
 * flag, and fixes the template and CSS class once in the constructor. The slider path uses its own
 * template directly. The other path renders the list content and wraps it in a div that carries an
 * id.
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
    internal class NumericListRenderingData : IRenderingData
    {
        private readonly NumericListViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public NumericListRenderingData(NumericListQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new NumericListViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
            // The branch reads Slider from the built view model rather than from the question
            // model passed in.
            if (_viewModel.Slider)
            {
                _template = new Templates.SliderNumericListContentTemplate(_viewModel);
                _cssClass = "cf-question--slider-numeric-list";
            }
            else
            {
                // The same provider gives the wrapper id and is passed to the content template, so
                // the ids inside and around the content agree; Render() runs only once, here.
                var nodeIdProvider = new NodeIdProvider(_viewModel);

                _template = new DivWithIdTemplate(nodeIdProvider.QuestionContentId(), new Templates.NumericListContentTemplate(_viewModel, nodeIdProvider).Render(), "cf-question__content");
                _cssClass = "cf-question--numeric-list";
            }
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
