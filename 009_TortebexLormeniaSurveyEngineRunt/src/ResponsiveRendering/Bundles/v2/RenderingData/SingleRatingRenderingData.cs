/*
 * Builds a rating-style single question whose view model, template and CSS class depend on three
 * flags on the question model itself, not on a built view model. Each flag selects its own builder
 * and template. The three checks are independent if statements, not an else chain.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    public class SingleRatingRenderingData : IRenderingData
    {
        private readonly SingleRatingViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public SingleRatingRenderingData(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            if (model.HorizontalRatingScale)
            {
                _viewModel = new HorizontalRatingScaleSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _template = new Templates.HorizontalRatingScaleSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--hrs-single";
            }
            // Because these are separate if statements, a later true flag overwrites what an
            // earlier one assigned. With HorizontalRatingScale and StarRating both true, both
            // builders run and the star rating view model, template and class are kept. GridBars
            // is checked last, so it takes precedence over both.
            if (model.StarRating)
            {
                _viewModel = new StarRatingSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _template = new Templates.StarRatingSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--star-rating-single";
            }
            if (model.GridBars)
            {
                _viewModel = new GridBarsSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
                _template = new Templates.GridBarsSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--grid-bars-single";
            }
        }

        /// <summary>
        /// ViewModel, Template and CssClass return the fields set by the last branch that ran.
        /// </summary>
        public QuestionViewModelBase ViewModel => _viewModel;

        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
