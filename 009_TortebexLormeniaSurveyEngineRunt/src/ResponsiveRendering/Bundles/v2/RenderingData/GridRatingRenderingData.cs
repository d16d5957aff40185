/*
 * Selects the view model builder, content template and CSS class for a rating grid from the
 * model's HorizontalRatingScale, StarRating and GridBars flags. Each flag is combined with
 * Carousel to choose between a carousel template and a plain one. The three checks are separate if
 * statements, so when several flags are set every matching block runs and the last one overwrites
 * the earlier fields. The chosen values are stored once and the properties return them unchanged.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class GridRatingRenderingData : IRenderingData
    {
        private readonly GridRatingViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public GridRatingRenderingData(GridQuestionModel model,
                                       PageContext pageContext,
                                       QuestionContext questionContext,
                                       IResponseReader responseReader,
                                       IResourceMessageReader resourceReader)
        {
            // Each block builds its own view model with a builder specific to that style, then
            // branches on Carousel; only the carousel variants receive navigation captions.
            if (model.HorizontalRatingScale)
            {
                _viewModel = new HorizontalRatingScaleGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                if (model.Carousel)
                {
                    // Back and next captions are resolved from resource keys for the page's
                    // language; the same two lookups are repeated in each carousel branch.
                    var previousCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_BACK").get(pageContext.LanguageId);
                    var nextCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_NEXT").get(pageContext.LanguageId);

                    _template = new Templates.CarouselHorizontalRatingScaleGridQuestionContentTemplate(_viewModel, previousCaption, nextCaption);
                    _cssClass = "cf-question--carousel-horizontal-rating-scale-grid";
                }
                else
                {
                    _template = new Templates.HorizontalRatingGrid.HorizontalRatingGridQuestionContentTemplate(_viewModel);
                    _cssClass = "cf-question--hrs-grid";
                }
            }

            // This is not an else-if: when HorizontalRatingScale is also true, this block replaces
            // the view model, template and CSS class assigned above, so StarRating wins over
            // HorizontalRatingScale.
            if (model.StarRating)
            {
                _viewModel = new StarRatingGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                if (model.Carousel)
                {
                    var previousCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_BACK").get(pageContext.LanguageId);
                    var nextCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_NEXT").get(pageContext.LanguageId);

                    _template = new Templates.CarouselStarRatingGridQuestionContentTemplate(_viewModel, previousCaption, nextCaption);
                    _cssClass = "cf-question--carousel-star-rating-grid";
                }
                else
                {
                    _template = new Templates.StarRatingGrid.StarRatingGridQuestionContentTemplate(_viewModel);
                    _cssClass = "cf-question--star-rating";
                }
            }

            // Also a separate check, so GridBars takes precedence over both earlier flags. For
            // example, HorizontalRatingScale=true and GridBars=true with Carousel=false ends with
            // the grid bars template and the cf-question--grid-bars class.
            if (model.GridBars)
            {
                _viewModel = new GridBarsGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                if (model.Carousel)
                {
                    var previousCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_BACK").get(pageContext.LanguageId);
                    var nextCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_NEXT").get(pageContext.LanguageId);

                    _template = new Templates.CarouselGridBarsGridQuestionContentTemplate(_viewModel, previousCaption, nextCaption);
                    _cssClass = "cf-question--carousel-grid-bars-grid";
                }
                else
                {
                    _template = new Templates.GridBarsGrid.GridBarsGridQuestionContentTemplate(_viewModel);
                    _cssClass = "cf-question--grid-bars";
                }
            }
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate  Template => _template;
        public string CssClass => _cssClass;
    }
}
