/*
 * Builds a hierarchy view model for a single question and pairs it with the dropdown hierarchy
 * template. The hierarchy API service is passed through to the builder. The template and view
 * model are made once in the constructor and the CSS class is a constant, so nothing here branches
 * on the view model's contents.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
	public class HierarchyRenderingData : IRenderingData
	{
		private readonly HierarchyViewModel _viewModel;
		private readonly IHtmlTemplate _template;

		public HierarchyRenderingData(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader,  IHierarchyApiService hierarchyApiService)
		{
			// The hierarchy API service goes only to the builder; the template receives just the
			// finished view model.
			_viewModel = new HierarchyViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader, hierarchyApiService).Build();
			_template = new DropdownHierarchySingleQuestionContentTemplate(_viewModel);
		}
        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => "cf-question--dropdown-hierarchy";
    }
}
