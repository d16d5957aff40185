/*
 * Chooses a rating layout for a single question from flags on the question model rather than on a
 * built view model. The builder, template and CSS class are then set for that layout. Each branch
 * builds its own view model type, all stored through the shared SingleRatingViewModel field, so
 * the rest of the class is layout-independent.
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
    public class SingleRatingRenderingData : IRenderingData
    {
        private readonly SingleRatingViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public SingleRatingRenderingData(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // These are three independent if blocks with no return. When more than one flag is
            // true, each matching branch runs its builder and the last assignment stands, so
            // GridBars outranks StarRating, which outranks HorizontalRatingScale. Reordering the
            // blocks changes that outcome.
            if (model.HorizontalRatingScale)
            {
                _viewModel = new HorizontalRatingScaleSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _template = new HorizontalRatingScaleSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--hrs-single";
            }

            // Runs even after the horizontal scale branch has assigned the fields, replacing them
            // when StarRating is also set.
            if (model.StarRating)
            {
                _viewModel = new StarRatingSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _template = new StarRatingSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--star-rating-single";
            }

            // As the final check, this overwrites both earlier branches whenever GridBars is true.
            if (model.GridBars)
            {
                _viewModel = new GridBarsSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _template = new GridBarsSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--grid-bars-single";
            }
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => _cssClass;
    }
}
