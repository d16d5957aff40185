/*
 * Builds the grid view model first, because every branch below reads its layout flags. It then
 * picks one content template and one CSS class from those flags. The view model, template and
 * class are set once in the constructor and exposed read-only through the IRenderingData
 * properties.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
    class GridRenderingData : IRenderingData
    {
        private readonly GridViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        /// <summary>
        /// The checks run in a fixed order and each matching branch returns, so the first true flag
        /// wins: Dropdown, then Carousel, Accordion, Slider, AnswerButtons, and otherwise the plain
        /// grid. For example, a view model with both Carousel and Slider set gets the carousel
        /// template and the cf-question--carousel-grid class. Moving a check changes which layout
        /// wins when several flags are set.
        /// </summary>
        public GridRenderingData(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new GridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

            if (_viewModel.Dropdown)
            {
                _template = new DropdownGridQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--dropdown-grid";
                return;
            }

            if (_viewModel.Carousel)
            {
                // The back and next labels are resolved for the page's language id and go only to
                // the carousel template.
                var backButton = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_BACK").get(pageContext.LanguageId);
                var nextButton = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_NEXT").get(pageContext.LanguageId);
                _template = new CarouselGridQuestionContentTemplate(_viewModel, backButton, nextButton);
                _cssClass = "cf-question--carousel-grid";
                return;
            }

            if (_viewModel.Accordion)
            {
                _template = new AccordionGridQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--accordion-grid";
                return;
            }

            if (_viewModel.Slider)
            {
                // The slider template also takes the WI_NO_RESPONSE text for the page language.
                _template = new SliderGridQuestionContentTemplate(_viewModel, resourceReader.GetResource("WI_NO_RESPONSE").get(pageContext.LanguageId));
                _cssClass = "cf-question--slider-grid";
                return;
            }

            if (_viewModel.AnswerButtons)
            {
                // Answer buttons reuse the plain grid template; only the CSS class differs from
                // the fallback below.
                _template = new GridQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--answer-buttons-grid";
                return;
            }
            
            _template = new GridQuestionContentTemplate(_viewModel);
            _cssClass = "cf-question--grid";
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => _cssClass;
    }
}
