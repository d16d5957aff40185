/*
 * Builds a login view model once and exposes it with a login content template and a fixed CSS
 * class. Nothing here branches on the view model, so every login question gets the same template
 * type and class.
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
	class LoginRenderingData : IRenderingData
	{
		private readonly LoginViewModel _viewModel;

		public LoginRenderingData(LoginQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
		{
			_viewModel = new LoginViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
		}
        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// Each read constructs a new LoginQuestionContentTemplate around the stored view model, so
        /// two reads return two separate template instances over the same data.
        /// </summary>
        public IHtmlTemplate Template => new LoginQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-question--login";
    }
}
