/*
 * Chooses how a rating grid question is rendered, based on the model's HorizontalRatingScale,
 * StarRating and GridBars flags. Each flag has its own view model builder and offers carousel and
 * non-carousel templates, with carousel navigation labels read from resources in the page
 * language. The constructor fixes the view model, template and CSS class. The getters only return
 * them.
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
    internal class GridRatingRenderingData : IRenderingData
    {
        /// <summary>
        /// Holds the output of the builder for the last rating flag that matched in the
        /// constructor.
        /// </summary>
        private readonly GridRatingViewModel _viewModel;
        /// <summary>
        /// Stays null unless at least one of the three rating flags is set.
        /// </summary>
        private readonly IHtmlTemplate _template;
        /// <summary>
        /// Assigned in the same branch as _template, so the class name always matches the chosen
        /// markup.
        /// </summary>
        private readonly string _cssClass;

        public GridRatingRenderingData(GridQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // The three flag checks are independent ifs, not an else-if chain. If several flags
            // are set, each matching block runs and the later one overwrites the fields. The
            // effective precedence is therefore GridBars, then StarRating, then
            // HorizontalRatingScale. With none set, all three fields stay null.
            if (model.HorizontalRatingScale)
            {
                _viewModel = new HorizontalRatingScaleGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

                // Inside each rating style, Carousel only chooses between the carousel template,
                // which needs navigation texts, and the plain template. The view model is the same
                // either way.
                if (model.Carousel)
                {
                    // Labels are looked up per page language. The same two resource keys are used
                    // by every carousel variant in this class.
                    var navigationBackText = resourceReader
                                                 .GetResource("WI_CAROUSEL_NAVIGATION_BACK").Get(pageContext.LanguageId);
                    var navigationNextText = resourceReader
                                                 .GetResource("WI_CAROUSEL_NAVIGATION_NEXT").Get(pageContext.LanguageId);

                    _template = new CarouselHorizontalRatingScaleGridQuestionContentTemplate(_viewModel, navigationBackText, navigationNextText);
                    _cssClass = "cf-question--carousel-horizontal-rating-scale-grid";
                }
                else
                {
                    _template = new HorizontalRatingScaleGridQuestionContentTemplate(_viewModel);
                    _cssClass = "cf-question--hrs-grid";
                }
            }

            if (model.StarRating)
            {
                // Overwrites anything set by the horizontal-scale block above when both flags are
                // true.
                _viewModel = new StarRatingGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

                if (model.Carousel)
                {
                    var navigationBackText = resourceReader
                                                 .GetResource("WI_CAROUSEL_NAVIGATION_BACK").Get(pageContext.LanguageId);
                    var navigationNextText = resourceReader
                                                 .GetResource("WI_CAROUSEL_NAVIGATION_NEXT").Get(pageContext.LanguageId);

                    _template = new CarouselStarRatingGridQuestionContentTemplate(_viewModel, navigationBackText, navigationNextText);
                    _cssClass = "cf-question--carousel-star-rating-grid";
                }
                else
                {
                    _template = new StarRatingGridQuestionContentTemplate(_viewModel);
                    _cssClass = "cf-question--star-rating";
                }                
            }

            if (model.GridBars)
            {
                // As the last check, this wins over both earlier blocks when GridBars is set
                // alongside them.
                _viewModel = new GridBarsGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

                if (model.Carousel)
                {
                    // Fetched only for the carousel case. The plain grid-bars template takes no
                    // navigation text.
                    var navigationBackText = resourceReader
                        .GetResource("WI_CAROUSEL_NAVIGATION_BACK").Get(pageContext.LanguageId);
                    var navigationNextText = resourceReader
                        .GetResource("WI_CAROUSEL_NAVIGATION_NEXT").Get(pageContext.LanguageId);

                    _template = new CarouselGridBarsGridQuestionContentTemplate(_viewModel, navigationBackText, navigationNextText);
                    _cssClass = "cf-question--carousel-grid-bars-grid";
                }
                else
                {
                    _template = new GridBarsGridQuestionContentTemplate(_viewModel);
                    _cssClass = "cf-question--grid-bars";
                }                
            }
        }

        /// <summary>
        /// Returns whatever the constructor settled on, which may be null if no rating flag was
        /// set.
        /// </summary>
        public QuestionViewModelBase ViewModel { get { return _viewModel; } }

        public IHtmlTemplate Template { get { return _template; } }

        public string CssClass { get { return _cssClass; } }        
    }
}
