/*
 * Supplies the rendering pieces for a date question. The date builder turns the model, contexts
 * and readers into a view model once in the constructor. The properties return that view model, a
 * content template wrapped around it and a constant CSS class.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

    internal class DateRenderingData : IRenderingData
    {
        private readonly DateViewModel _viewModel;

        public DateRenderingData(DateQuestionModel model,
                                 PageContext pageContext,
                                 QuestionContext questionContext,
                                 IResponseReader responseReader,
                                 IResourceMessageReader resourceReader)
        {
            _viewModel = new DateViewModelBuilder(model,
                                                  pageContext,
                                                  questionContext,
                                                  responseReader,
                                                  resourceReader).Build();
        }

        /// <summary>
        /// A new template is created on every read, but every one of them receives the single view
        /// model built in the constructor.
        /// </summary>
        public IHtmlTemplate Template => new ResponsiveRendering.Templates.DateQuestionContentTemplate(_viewModel);

        public string CssClass => "cf-question--date";
        public QuestionViewModelBase ViewModel => _viewModel;
    }
}
