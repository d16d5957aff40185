/*
 * Builds the multi-choice view model and then chooses between an answer-buttons template and the
 * standard multi template from its AnswerButtons flag. The view model must exist before the choice
 * because the flag comes from it. The template and class picked together are stored once and
 * exposed read-only.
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
    public class MultiRenderingData : IRenderingData
    {
        private readonly MultiViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;
        public MultiRenderingData(MultiQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
        {
            _viewModel = new MultiViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader).Build();

            // AnswerButtons is the only flag checked; the early return keeps the standard template
            // below from replacing the choice. The same two class names are also used by the
            // capture-order branches of the ranking renderer.
            if (_viewModel.AnswerButtons)
            {
                _template = new AnswerButtonsMultiQuestionContentTemplate(_viewModel);
                _cssClass = "cf-question--answer-buttons-multi";
                return;
            }

            // Fallback for every view model whose AnswerButtons flag is false.
            _template = new MultiQuestionContentTemplate(_viewModel);
            _cssClass = "cf-question--multi";
        }
        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => _cssClass;
    }
}
