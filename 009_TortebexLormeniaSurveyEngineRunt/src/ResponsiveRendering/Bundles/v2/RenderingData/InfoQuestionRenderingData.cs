/*
 * Adapts an info question to the rendering contract. The constructor builds an InfoViewModel once
 * from the model and the two contexts, and the members return that view model, an empty template
 * and a fixed CSS class.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    public class InfoQuestionRenderingData : IRenderingData
    {
        private readonly InfoViewModel _viewModel;

        public InfoQuestionRenderingData(InfoQuestionModel model, PageContext context, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new InfoViewModelBuilder(model, context, questionContext).Build();
        }

        public QuestionViewModelBase ViewModel => _viewModel;

        /// <summary>
        /// A fresh EmptyHtmlTemplate is created on every read, so this question adds no content
        /// markup of its own.
        /// </summary>
        public IHtmlTemplate Template => new EmptyHtmlTemplate();

        public string CssClass => "cf-question--info";
    }
}
