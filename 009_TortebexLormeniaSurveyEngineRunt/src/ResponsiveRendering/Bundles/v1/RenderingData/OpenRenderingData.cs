/*
 * Builds an open question view model once and exposes it with an open content template and a fixed
 * CSS class. No branch reads the view model, so every open question renders with the same template
 * type.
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
	public class OpenRenderingData : IRenderingData
	{
		private readonly OpenViewModel _viewModel;

		public OpenRenderingData(OpenQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			_viewModel = new OpenViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
		}
        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// Expression-bodied, so each read builds a new OpenQuestionContentTemplate over the same
        /// stored view model.
        /// </summary>
        public IHtmlTemplate Template => new OpenQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-question--open";
    }
}
