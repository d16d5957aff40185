/*
 * Picks one of four presentations for a three-dimensional grid question: carousel multi-grid,
 * multi-grid, best-worst (MaxDiff), or plain 3D grid. The constructor sets the view model,
 * template and CSS class together. The getters return those stored values without further work.
 * Multi-grid variants use MultiGridViewModelBuilder and the others use Grid3DViewModelBuilder, but
 * either result is held in the same Grid3DViewModel field.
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
    internal class Grid3DRenderingData : IRenderingData
    {
        /// <summary>
        /// Built by whichever branch the constructor takes. The same instance is passed into the
        /// template stored beside it.
        /// </summary>
        private readonly Grid3DViewModel _viewModel;
        /// <summary>
        /// Fixed at construction, so Template returns one instance on every read.
        /// </summary>
        private readonly IHtmlTemplate _template;
        /// <summary>
        /// Always assigned together with _template, so the class name and the markup variant stay
        /// in step.
        /// </summary>
        private readonly string _cssClass;

        public Grid3DRenderingData(Grid3DQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // The flags are checked in a fixed order, so MultiGrid together with Carousel wins
            // over everything else. For example, MultiGrid, Carousel and MaxDiff all true gives
            // the carousel multi-grid. Carousel without MultiGrid has no effect: such a model
            // falls through to the MaxDiff or plain branch.
            if (model.MultiGrid && model.Carousel)
            {//Multigrid Carousel
                // Navigation labels are resolved for the page's language and handed to the
                // carousel template. Only this branch reads these resources.
                var navigationBackText = resourceReader
                    .GetResource("WI_CAROUSEL_NAVIGATION_BACK").Get(pageContext.LanguageId);
                var navigationNextText = resourceReader
                    .GetResource("WI_CAROUSEL_NAVIGATION_NEXT").Get(pageContext.LanguageId);

                _viewModel = new MultiGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--carousel-multi-grid";
                _template = new CarouselMultiGridQuestionContentTemplate(_viewModel, navigationBackText, navigationNextText);
            }
            else if (model.MultiGrid)
            {//Multigrid
                // Multi-grid without carousel uses the same builder as the carousel branch but a
                // non-carousel template.
                _viewModel = new MultiGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--multi-grid";
                _template = new MultiGridQuestionContentTemplate(_viewModel);
            }
            else if (model.MaxDiff)
            {
                // Reached only when MultiGrid is false. MaxDiff then selects the best-worst
                // template over a regular 3D grid view model.
                _viewModel = new Grid3DViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--best-worst-grid-3d";
                _template = new MaxDiffQuestionContentTemplate(_viewModel);
            }
            else
            {
                // The fallback when none of MultiGrid or MaxDiff is set.
                _viewModel = new Grid3DViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--grid-3d";
                _template = new Grid3DQuestionContentTemplate(_viewModel);
            }                    
        }

        public QuestionViewModelBase ViewModel { get { return _viewModel; } }

        public IHtmlTemplate Template { get { return _template; } }

        public string CssClass { get { return _cssClass; } }        
    }
}
