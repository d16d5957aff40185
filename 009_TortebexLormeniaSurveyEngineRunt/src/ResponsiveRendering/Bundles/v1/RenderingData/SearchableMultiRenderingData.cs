/*
 * Resolves four localized texts for the page language, builds a searchable multi view model with
 * the searchable answer list provider, and hands both to the searchable multi template. The texts
 * go only to the template, not to the builder. Template, view model and CSS class are fixed in the
 * constructor with no branching.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.RenderingData
{
    public class SearchableMultiRenderingData : IRenderingData
    {
        private readonly SearchableMultiViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public SearchableMultiRenderingData(MultiQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader, ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // Each text comes from the resource reader and is resolved by the page's language id,
            // so one render uses a single language throughout. The single-choice searchable
            // renderer looks up the same four keys.
            var searchText = resourceReader.GetResource("WI_HIERARCHY_SEARCH").get(pageContext.LanguageId);
            var loadMoreText = resourceReader.GetResource("WI_SEARCHABLEMULTI_LOADMORE").get(pageContext.LanguageId);
            var selected = resourceReader.GetResource("WI_SL_SELECTED").get(pageContext.LanguageId);
            var noResult = resourceReader.GetResource("WI_SL_NORESULT").get(pageContext.LanguageId);

            // The answer list provider is passed only to the builder; the template never receives
            // it.
            _viewModel = new SearchableMultiViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider).Build();
            // The texts are passed in the order search, load more, selected and no result, which
            // must match the template constructor's parameter order.
            _template = new SearchableMultiQuestionContentTemplate(_viewModel, searchText, loadMoreText, selected, noResult);
            _cssClass = "cf-question--searchable-multi";
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => _cssClass;
    }
}
