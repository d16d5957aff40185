/*
 * Builds the searchable multi question's view model and template once in the constructor. Four
 * localized strings are read by resource key for the page's language and passed to the template
 * along with the view model. The builder that makes the view model also receives the searchable
 * answer list provider.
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
    public class SearchableMultiRenderingData : IRenderingData
    {
        private readonly SearchableMultiViewModel _viewModel;
        private readonly IHtmlTemplate _template;
        private readonly string _cssClass;

        public SearchableMultiRenderingData(MultiQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader, ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // Each text is resolved with GetResource(key).get(LanguageId) for the current page
            // before the view model is built.
            string srOnlyText = resourceReader.GetResource("WI_HIERARCHY_SEARCH").get(pageContext.LanguageId);
            string loadMoreText = resourceReader.GetResource("WI_SEARCHABLEMULTI_LOADMORE").get(pageContext.LanguageId);
            string selectedText = resourceReader.GetResource("WI_SL_SELECTED").get(pageContext.LanguageId);
            string noResultText = resourceReader.GetResource("WI_SL_NORESULT").get(pageContext.LanguageId);
            
            _viewModel = new SearchableMultiViewModelBuilder(model, pageContext, questionContext, responseReader, resourceReader, searchableAnswerListProvider).Build();

            // The template receives the four texts by position after the view model, so their
            // order must match the template's constructor parameters. Otherwise labels are swapped
            // with no error.
            _template = new SearchableMultiQuestionContentTemplate(_viewModel, srOnlyText, loadMoreText, selectedText, noResultText);
            _cssClass = "cf-question--searchable-multi";
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;

        public string CssClass => _cssClass;
    }
}
