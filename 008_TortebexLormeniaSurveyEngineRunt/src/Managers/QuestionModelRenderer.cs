/*
 * Builds a rendering-model question for one visual question element. Render first has the shared
 * ModelRenderer render the element onto a fresh page and takes the first question that page holds.
 * If that gives nothing, it falls back to the factory and builds an empty question from the
 * statement's first declarator. When both steps return null, it throws SurveyEngineException.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using System.Linq;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Page = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class QuestionModelRenderer : IVisualElementModelRenderer
    {
        public Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question VisualElement { get; }
        public ModelRenderer ModelRenderer { get; }
        public ModelQuestionFactory ModelQuestionFactory { get; }

        /// <summary>
        /// Render single question in runtime context
        /// </summary>
        /// <param name="visualElement">Question element to render</param>
        /// <param name="modelRenderer">Model renderer for aux rendering</param>
        /// <param name="modelQuestionFactory">Model question factory for fallback question instantiation</param>
        public QuestionModelRenderer(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question visualElement, ModelRenderer modelRenderer, ModelQuestionFactory modelQuestionFactory)
        {
            VisualElement = visualElement;
            ModelRenderer = modelRenderer;
            ModelQuestionFactory = modelQuestionFactory;
        }

        public global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question Render()
        {
            // The null-coalescing chain tries the factory only when rendering gave null, and it
            // throws only when the factory also gives null.
            return RenderModelQuestion() ?? CreateNewModelQuestion()
                ?? throw new SurveyEngineException("No question returned from model renderer");
        }

        private global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question RenderModelQuestion()
        {
            // This replaces whatever page the shared renderer held before. Questions left from
            // earlier rendering are cleared, so FirstOrDefault reads this element's question.
            ModelRenderer.Page = new Page();  //Need this for RenderModelQuestion to work.
            ModelRenderer.RenderQuestion(VisualElement);
            return ModelRenderer.Page.Questions.FirstOrDefault();
        }
        
        private global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question CreateNewModelQuestion()
        {
            // Create the correct empty ModelQuestion, based on the datatype of the question:
            if (VisualElement.VisualStmt is QuestionStmt question)
            {
                // The loop returns on its first pass, so only the first declarator in the
                // dictionary's enumeration order is used. An empty Declarators collection falls
                // through to null.
                foreach (var value in question.Declarators.Values)
                {
                    return ModelQuestionFactory.CreateQuestion(VisualElement, value as Declarator);
                }
            }
            // A statement that is not a QuestionStmt reaches this null, which makes Render throw.
            return null;
        }
    }
}
