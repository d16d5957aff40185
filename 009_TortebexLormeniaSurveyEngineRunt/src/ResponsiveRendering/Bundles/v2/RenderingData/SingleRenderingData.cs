/*
 * Picks one of three layouts for a single-choice question using flags on the built view model, and
 * fixes the template and CSS class at construction. Dropdown is checked first and wins over
 * Slider. Only when both are false is the list content rendered through a NodeIdProvider and
 * wrapped in a div that carries an id.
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
    internal class SingleRenderingData : IRenderingData
    {
        private readonly SingleViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public SingleRenderingData(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new SingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

            // For example, a view model with Dropdown and Slider both true gets the dropdown
            // template and the dropdown-single class. Slider is checked only when Dropdown is
            // false.
            if (_viewModel.Dropdown)
            {
                _template = new Templates.DropdownSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--dropdown-single";
            }
            else
            {
                if (_viewModel.Slider)
                {
                    _template = new Templates.SliderSingleQuestionContentTemplate(_viewModel);
                    _cssClass = "cf-question--slider-single";
                }
                else
                {
                    // The provider is created from the view model and shared by the wrapper id and
                    // the content template, so both use the same element ids; Render() runs once,
                    // here.
                    var nodeIdProvider = new NodeIdProvider(_viewModel);
                    _template = new DivWithIdTemplate(nodeIdProvider.QuestionContentId(), new Templates.SingleQuestionContentTemplate(_viewModel, nodeIdProvider).Render(), "cf-question__content");
                    _cssClass = "cf-question--single";
                }
            }
        }

        public QuestionViewModelBase ViewModel => _viewModel;

        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
