/*
 * Chooses how a 3D grid question is rendered from three model flags, checked in a fixed order:
 * MultiGrid with Carousel, then MultiGrid alone, then MaxDiff, then a plain 3D grid. Each branch
 * builds the view model with either the multi-grid builder or the 3D grid builder and picks a
 * matching content template and CSS class. All three are stored in fields that the properties
 * return unchanged.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class Grid3DRenderingData : IRenderingData
    {
        private readonly Grid3DViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public Grid3DRenderingData(Grid3DQuestionModel model,
                                   PageContext pageContext,
                                   QuestionContext questionContext,
                                   IResponseReader responseReader,
                                   IResourceMessageReader resourceReader)
        {
            // The combined test has to come first, because with MultiGrid and Carousel both true
            // the plain MultiGrid branch would otherwise match. MaxDiff is only reached when
            // MultiGrid is false, so MultiGrid=true, Carousel=false, MaxDiff=true renders as a
            // multi-grid.
            if (model.MultiGrid && model.Carousel)
            {
                // Captions for the carousel's back and next controls are looked up by resource key
                // in the page's language and passed to the carousel template.
                var previousCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_BACK").get(pageContext.LanguageId);
                var nextCaption = resourceReader.GetResource("WI_CAROUSEL_NAVIGATION_NEXT").get(pageContext.LanguageId);

                _viewModel = new MultiGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--carousel-multi-grid";
                _template = new Templates.CarouselMultiGridQuestionContentTemplate(_viewModel, previousCaption, nextCaption);
            }
            else if (model.MultiGrid)
            {
                _viewModel = new MultiGridViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--multi-grid";
                _template = new Templates.MultiGrid.MultiGridQuestionContentTemplate(_viewModel);
            }
            else if (model.MaxDiff)
            {
                _viewModel = new Grid3DViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--best-worst-grid-3d";
                _template = new Templates.MaxDiffQuestionContentTemplate(_viewModel);
            }
            else
            {
                _viewModel = new Grid3DViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _cssClass = "cf-question--grid-3d";
                _template = new Templates.Grid3DQuestionContentTemplate(_viewModel);
            }
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate  Template => _template;
        public string CssClass => _cssClass;
    }
}
