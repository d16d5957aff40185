/*
 * Renders a grid question through one builder, then picks a template and CSS class from display
 * flags on the built view model, not on the question model. The flags are tested in the order
 * Dropdown, Carousel, Accordion, Slider, AnswerButtons, CardSort, with a plain grid as the
 * fallback, so the first true flag decides. Dropdown and slider content is rendered to a string
 * right away and wrapped in a div carrying an id. The other templates hold the view model and are
 * kept unrendered.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class GridRenderingData : IRenderingData
    {
        private readonly GridViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public GridRenderingData(GridQuestionModel model,
                                 PageContext pageContext,
                                 QuestionContext questionContext,
                                 IResponseReader responseReader,
                                 IResourceMessageReader resourceReader)
        {
            _viewModel = new GridViewModelBuilderV2(model, pageContext, questionContext, responseReader, resourceReader).Build();

            // Checked first, so a grid whose view model has both Dropdown and Carousel set renders
            // as a dropdown grid.
            if (_viewModel.Dropdown)
            { 
                // The same id provider supplies the wrapper div's id and is handed to the inner
                // template, so the content and the wrapper draw their ids from one source.
                var idProvider = new NodeIdProvider(_viewModel);
                // Render() is called here in the constructor, so the wrapper stores finished
                // markup for the dropdown content rather than a template to run later.
                _template = new DivWithIdTemplate(
                                                  elementId: idProvider.QuestionContentId(), 
                                                  content: new Templates.DropdownGridQuestionContentTemplate(_viewModel, idProvider).Render(),
                                                  classes: new [] { "cf-question__content" });

                _cssClass = "cf-question--dropdown-grid";
            }
            else if (_viewModel.Carousel)
            {
                var previousCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_BACK").get(pageContext.LanguageId);
                var nextCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_NEXT").get(pageContext.LanguageId);

                _template = new Templates.CarouselGridQuestionContentTemplate(_viewModel, previousCaption, nextCaption);
                _cssClass = "cf-question--carousel-grid";
            }
            else if (_viewModel.Accordion)
            {
                _template = new Templates.AccordionGridQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--accordion-grid";
            }
            else if (_viewModel.Slider)
            {
                var idProvider = new NodeIdProvider(_viewModel);
                _template = new DivWithIdTemplate(
                                                  elementId: idProvider.QuestionContentId(), 
                                                  content: new Templates.SliderGridQuestionContentTemplate(_viewModel, idProvider).Render(),
                                                  classes: new [] { "cf-question__content" });

                _cssClass = "cf-question--slider-grid";
            }
            else if (_viewModel.AnswerButtons)
            {
                // Uses the same template as the fallback branch; only the CSS class differs, which
                // marks the answer-buttons layout.
                _template = new Templates.Grid.GridQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--answer-buttons-grid";
            }
            else if (_viewModel.CardSort)
            {
                _template = new Templates.CardSortQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--card-sort";
            }
            else
            {
                _template = new Templates.Grid.GridQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--grid";
            }
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => _cssClass;
    }
}
