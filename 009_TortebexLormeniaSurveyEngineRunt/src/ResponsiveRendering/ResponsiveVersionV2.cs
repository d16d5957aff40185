/*
 * Renders full pages, single questions and dynamic-question placeholders through the v2 bundle
 * classes. The code is the same as ResponsiveVersionV1; only the imported v2 namespaces decide
 * which renderer, factory and template types are used.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
    public class ResponsiveVersionV2: IResponsiveVersion
    {
        public string RenderPage(ViewModels.PageViewModel viewModel, PageMaster pageMaster)
        {
            // A fresh PageRenderer is created for each page render.
            var renderer = new PageRenderer();
            return renderer.Render(viewModel, pageMaster);
        }

        public RenderedQuestion RenderQuestion(QuestionModelBase model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader, IHierarchyApiService hierarchyApiService, ISearchableAnswerListProvider searchableAnswerListProvider)
        {
            // Throws ArgumentNullException before any renderer is created.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // The factory picks the renderer for the model and receives all services needed for
            // responses, resources, hierarchy lookups and searchable answer lists.
            var questionRenderer = QuestionRendererFactory.Create(model, pageContext, questionContext, responseReader, resourceReader, hierarchyApiService, searchableAnswerListProvider);
            return questionRenderer.Render();
        }

        /// <summary>
        /// Unlike RenderQuestion, this method does not check for null; a null model fails when
        /// model.Id is read.
        /// </summary>
        public RenderedQuestion RenderDynamicQuestionPlaceholder(QuestionModelBase model)
        {
            // The placeholder markup is built from the question id alone.
            var html = new DynamicQuestionPlaceholderTemplate(model.Id).Render();
            var modelViewModel = new DynamicQuestionPlaceholderViewModel(model);

            return new RenderedQuestion() { Html = html, Model = modelViewModel };
        }
    }
}
