/*
 * Wraps an email question for responsive rendering. The constructor builds an EmailViewModel once
 * via EmailViewModelBuilder. The IRenderingData members return that model, an email content
 * template over it, and a constant CSS class.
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
    internal class EmailRenderingData : IRenderingData
    {
        /// <summary>
        /// Set only in the constructor and shared by the ViewModel and Template getters.
        /// </summary>
        private readonly EmailViewModel _viewModel;

        public EmailRenderingData(EmailQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // The builder is called only here, so the view model reflects the inputs as passed at
            // construction.
            _viewModel = new EmailViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        public QuestionViewModelBase ViewModel { get { return _viewModel; } }

        /// <summary>
        /// Each read creates a new template instance around the same view model.
        /// </summary>
        public IHtmlTemplate Template { get { return new EmailQuestionContentTemplate(_viewModel); } }
        public string CssClass { get { return "cf-question--email"; } }
    }
}
