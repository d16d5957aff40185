/*
 * Builds an info view model from the question model and both contexts, and pairs it with an
 * EmptyHtmlTemplate and a fixed CSS class. The view model is the only state kept.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
	public class InfoQuestionRenderingData : IRenderingData
	{
		private readonly InfoViewModel _viewModel;

		public InfoQuestionRenderingData(InfoQuestionModel model, PageContext context, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			// The builder receives only the model and the two contexts.
			_viewModel = new InfoViewModelBuilder(model, context, questionContext).Build();
		}
        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// Each read of Template creates a new EmptyHtmlTemplate.
        /// </summary>
        public IHtmlTemplate Template => new EmptyHtmlTemplate();
        public string CssClass => "cf-question--info";
    }
}
