/*
 * Wraps a date question for responsive rendering. The constructor builds the DateViewModel once
 * with DateViewModelBuilder. Template, CssClass and ViewModel then expose a date content template
 * over that model, a constant class name, and the model itself.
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
    internal class DateRenderingData : IRenderingData
    {
        /// <summary>
        /// Set only in the constructor. Both Template and ViewModel read this same instance.
        /// </summary>
        private readonly DateViewModel _viewModel;

        public DateRenderingData(DateQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            // The builder runs once per rendering-data object, here, before any member can be
            // read.
            _viewModel = new DateViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();
        }

        /// <summary>
        /// Each read creates a new template, each one wrapping the single stored view model.
        /// </summary>
        public IHtmlTemplate Template { get { return new Templates.DateQuestionContentTemplate(_viewModel); } }
        public string CssClass { get { return "cf-question--date"; } }
        public QuestionViewModelBase ViewModel { get { return _viewModel; } }
    }
}
