/*
 * Adapts a login question to the rendering contract. It builds a LoginViewModel once in the
 * constructor from all five inputs and pairs it with a login content template and a fixed CSS
 * class.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    internal class LoginRenderingData : IRenderingData
    {
        private readonly LoginViewModel _viewModel;

        public LoginRenderingData(LoginQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new LoginViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;

        /// <summary>
        /// Each read builds a new LoginQuestionContentTemplate around the same cached view model,
        /// so separate template instances all render from one view model.
        /// </summary>
        public IHtmlTemplate Template => new Templates.LoginQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-question--login";
    }
}
