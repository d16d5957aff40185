/*
 * Builds a single-choice question's view model once, in the constructor, and uses its flags to
 * pick the content template and CSS class. The flags are checked in a fixed order: dropdown,
 * slider, then answer buttons, with a plain single template when none is set. The view model,
 * template and class are then only read back through the interface properties.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
    internal class SingleRenderingData : IRenderingData
    {
        #region Private Members

        /// <summary>
        /// All three fields are set only in the constructor.
        /// </summary>
        private readonly SingleViewModel _viewModel = null;
        private readonly IHtmlTemplate _template = null;
        private readonly string _cssClass = null;

        #endregion

        #region Constructor

        public SingleRenderingData(
            SingleQuestionModel model,
            PageContext pageContext,
            QuestionContext questionContext,
            IResponseReader responseReader,
            IResourceMessageReader resourceReader)
        {
            var builder = new SingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader);
            _viewModel = builder.Build();

            // The first matching flag wins: a view model with both Dropdown and Slider set is
            // rendered as a dropdown.
            if (_viewModel.Dropdown)
            {
                _template = new DropdownSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--dropdown-single";
            }
            else if (_viewModel.Slider)
            {
                // Only the slider template gets the WI_NO_RESPONSE text, looked up for the page's
                // language.
                _template = new SliderSingleQuestionContentTemplate(_viewModel, resourceReader.GetResource("WI_NO_RESPONSE").get(pageContext.LanguageId));
                _cssClass = "cf-question--slider-single";
            }
            else if (_viewModel.AnswerButtons)
            {
                _template = new AnswerButtonsSingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--answer-buttons-single";
            }
            else
            {
                // The fallback for a view model with none of the three flags set.
                _template = new SingleQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--single";
            }
        }

        #endregion

        #region IRenderingData interface implementation

        /// <summary>
        /// Each property returns the value fixed when the object was constructed.
        /// </summary>
        public QuestionViewModelBase ViewModel => _viewModel;

        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;

        #endregion
    }
}
