/*
 * Prepares a dropdown hierarchy rendering for a single question model. Unlike the other rendering
 * data types here, its builder also receives a hierarchy API service. Both the view model and the
 * content template are created once in the constructor and held in fields.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.RenderingData
{
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.RenderingData;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

    public class HierarchyRenderingData : IRenderingData
    {
        private readonly HierarchyViewModel _viewModel;
        private readonly IHtmlTemplate _template;

        public HierarchyRenderingData(SingleQuestionModel model,
                                      PageContext pageContext,
                                      QuestionContext questionContext,
                                      IResponseReader responseReader,
                                      IResourceMessageReader resourceReader,
                                      IHierarchyApiService hierarchyApiService)
        {
            // The hierarchy API service is passed straight through to the builder; this class
            // keeps no reference to it after construction.
            _viewModel = new HierarchyViewModelBuilder(model,
                                                       pageContext,
                                                       questionContext,
                                                       responseReader,
                                                       resourceReader,
                                                       hierarchyApiService).Build();

            // Built once and reused, so every read of Template returns the same instance, unlike
            // the types in this document that create a template on each read.
            _template = new Templates.DropdownHierarchySingleQuestionContentTemplate(_viewModel);
        }

        public QuestionViewModelBase ViewModel => _viewModel;
        public IHtmlTemplate Template => _template;
        public string CssClass => "cf-question--dropdown-hierarchy";
    }
}
