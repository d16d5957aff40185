/*
 * Builds the numeric question view model and chooses a slider or a standard numeric template from
 * its Slider flag. Template and CSS class are chosen together in one branch and set once in the
 * constructor, then exposed read-only alongside the view model.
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
	class NumericRenderingData : IRenderingData
	{
		private readonly NumericViewModel _viewModel;
		private readonly IHtmlTemplate _template;
		private readonly string _cssClass;

		public NumericRenderingData(NumericQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			_viewModel = new NumericViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

			if (_viewModel.Slider)
			{
				// Only the slider template gets the WI_NO_RESPONSE text, looked up for the page's
				// language id.
				_template = new SliderNumericQuestionContentTemplate(_viewModel, resourceReader.GetResource("WI_NO_RESPONSE").get(pageContext.LanguageId));
				_cssClass = "cf-question--slider-numeric";
				return;
			}

			// Fallback when Slider is false; the early return above keeps the branches exclusive.
			_template = new NumericQuestionContentTemplate(_viewModel);
			_cssClass = "cf-question--numeric";
		}
		public QuestionViewModelBase ViewModel => _viewModel;
		public IHtmlTemplate Template => _template;
		public string CssClass => _cssClass;
	}
}
