/*
 * Mirrors the searchable multi renderer for a single-choice question. It resolves the same four
 * localized texts for the page language and builds the view model with the searchable answer list
 * provider. It then passes the view model and texts to the searchable single template, all fixed
 * once in the constructor.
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
    public class SearchableSingleRenderingData : IRenderingData
    {
        private readonly SearchableSingleViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public SearchableSingleRenderingData(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader, ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // All four texts are resolved by the page's language id before the view model is
            // built, and are used only by the template.
            var searchText = resourceReader.GetResource("WI_HIERARCHY_SEARCH").get(pageContext.LanguageId);
            var loadMoreText = resourceReader.GetResource("WI_SEARCHABLEMULTI_LOADMORE").get(pageContext.LanguageId);
            var selected = resourceReader.GetResource("WI_SL_SELECTED").get(pageContext.LanguageId);
            var noResult = resourceReader.GetResource("WI_SL_NORESULT").get(pageContext.LanguageId);

            // Only the builder receives the searchable answer list provider.
            _viewModel = new SearchableSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider).Build();
            // The argument order of search, load more, selected and no result must match the
            // template's constructor.
            _template = new SearchableSingleQuestionContentTemplate(_viewModel, searchText, loadMoreText, selected, noResult);
            _cssClass = "cf-question--searchable-single";
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => _cssClass;
    }
}
