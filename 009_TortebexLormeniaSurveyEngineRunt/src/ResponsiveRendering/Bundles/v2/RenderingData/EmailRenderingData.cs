/*
 * Builds the rendering data for an email question by running the email builder once in the
 * constructor. The result is exposed as the view model, together with a content template and a
 * constant CSS class.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class EmailRenderingData : IRenderingData
    {
        private readonly EmailViewModel _viewModel;

        public EmailRenderingData(EmailQuestionModel model,
                                  PageContext pageContext,
                                  QuestionContext questionContext,
                                  IResponseReader responseReader,
                                  IResourceMessageReader resourceReader)
        {
            _viewModel = new EmailViewModelBuilder(model,
                                                   pageContext,
                                                   questionContext,
                                                   responseReader,
                                                   resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        /// <summary>
        /// The content template comes from the v1 bundle's template namespace even though this
        /// class sits in v2, so changes to that v1 email template also change the output produced
        /// here.
        /// </summary>
        public IHtmlTemplate Template => new Bundles.v1.Templates.EmailQuestionContentTemplate(_viewModel);
        public string CssClass => "cf-question--email";
    }
}
