/*
 * Builds the searchable single question's view model and template once in the constructor. It
 * works like the multi variant but takes a single question model and produces a
 * SearchableSingleViewModel. Four localized texts are looked up by resource key for the page's
 * language, and the builder also receives the searchable answer list provider.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    public class SearchableSingleRenderingData : IRenderingData
    {
        private readonly SearchableSingleViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public SearchableSingleRenderingData(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader, ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // These are the same four keys the searchable multi question reads, each resolved with
            // GetResource(key).get(LanguageId) for the current page.
            string srOnlyText = resourceReader.GetResource("WI_HIERARCHY_SEARCH").get(pageContext.LanguageId);
            string loadMoreText = resourceReader.GetResource("WI_SEARCHABLEMULTI_LOADMORE").get(pageContext.LanguageId);
            string selectedText = resourceReader.GetResource("WI_SL_SELECTED").get(pageContext.LanguageId);
            string noResultText = resourceReader.GetResource("WI_SL_NORESULT").get(pageContext.LanguageId);

            _viewModel = new SearchableSingleViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider).Build();

            // The texts are passed by position after the view model, so reordering either the
            // locals or the template's parameters swaps labels without any error.
            _template = new SearchableSingleQuestionContentTemplate(_viewModel, srOnlyText, loadMoreText, selectedText, noResultText);
            _cssClass = "cf-question--searchable-single";
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
