/*
 * Builds an open text list view model once in the constructor and exposes it with a content
 * template and a fixed CSS class. The view model is the only stored state, and no branch depends
 * on its contents.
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
	class OpenTextListRenderingData : IRenderingData
	{
		private readonly OpenTextListViewModel _viewModel;

		public OpenTextListRenderingData(OpenTextListQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			_viewModel = new OpenTextListViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
		}
        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// Each read of Template constructs a new OpenTextListContentTemplate around the stored
        /// view model instead of returning a cached instance.
        /// </summary>
        public IHtmlTemplate Template => new OpenTextListContentTemplate(_viewModel);
        public string CssClass => "cf-question--open-list";
    }
}
