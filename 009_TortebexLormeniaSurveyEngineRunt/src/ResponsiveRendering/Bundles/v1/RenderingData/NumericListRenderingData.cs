/*
 * Builds the numeric list view model and chooses a slider or a standard list template from its
 * Slider flag. The CSS class is picked in the same branch, so template and class always match each
 * other. All three values are set once in the constructor and exposed read-only.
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
	class NumericListRenderingData : IRenderingData
	{
		private readonly NumericListViewModel _viewModel;
		private readonly IHtmlTemplate _template;
		private readonly string _cssClass;
		public NumericListRenderingData(NumericListQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			_viewModel = new NumericListViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

			if (_viewModel.Slider)
			{
				// The slider template also receives the WI_NO_RESPONSE text resolved for the
				// page's language id; the standard template takes only the view model.
				_template = new SliderNumericListContentTemplate(_viewModel, resourceReader.GetResource("WI_NO_RESPONSE").get(pageContext.LanguageId));
				_cssClass = "cf-question--slider-numeric-list";
				return;
			}

			// Reached only when Slider is false, because the slider branch returns.
			_template = new NumericListContentTemplate(_viewModel);
			_cssClass = "cf-question--numeric-list";
		}
        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => _cssClass;
    }
}
