/*
 * Picks a numeric question's content template and CSS class in the constructor using the built
 * view model's Slider flag. When it is true, the question gets the slider template and slider
 * class; when it is false, it gets the plain numeric template and class.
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
    internal class NumericRenderingData : IRenderingData
    {
        private readonly NumericViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public NumericRenderingData(NumericQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new NumericViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
            // Both branches pass the cached view model straight to the template, with no wrapping
            // div and no NodeIdProvider.
            if (_viewModel.Slider)
            {
                _template = new Templates.SliderNumericQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--slider-numeric";
            }
            else
            {
                _template = new Templates.NumericQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--numeric";
            }
        }

        /// <summary>
        /// All three members return values fixed at construction, so repeated reads give the same
        /// template instance.
        /// </summary>
        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
