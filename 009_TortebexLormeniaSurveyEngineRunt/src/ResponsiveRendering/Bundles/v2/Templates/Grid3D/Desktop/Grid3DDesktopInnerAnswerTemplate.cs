/*
 * Base class for desktop Grid3D templates that render one answer of an inner question. The
 * constructor ties a desktop id provider and an accessibility helper to the question. The
 * protected helpers then give subclasses element ids keyed by the stored answer. Render returns
 * whatever the subclass's TransformText writes, so a subclass supplies the markup and calls these
 * helpers while generating it.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop
{
    internal abstract class Grid3DDesktopInnerAnswerTemplate<T> : TemplateBase
        where T : QuestionWithAnswersViewModel
    {
        protected readonly T Question;
        protected readonly AnswerViewModel Answer;
        protected INodeIdProvider NodeIdProvider;
        protected AccessibilityHelper AccessibilityHelper;

        protected string GetAnswerId()
        {
            return this.NodeIdProvider.AnswerId(Answer);
        }

        protected string GetAnswerControlId()
        {
            return this.NodeIdProvider.AnswerControlId(Answer);
        }

        protected string GetScaleId(AnswerViewModel scale)
        {
            return this.NodeIdProvider.ScaleId(Answer, scale);
        }
        
        protected INodeIdProvider ID
        {
            get { return NodeIdProvider; }
        }
        
        protected AccessibilityHelper ACC
        {
            get { return AccessibilityHelper; }
        }

        protected Grid3DDesktopInnerAnswerTemplate(T question, AnswerViewModel answer)
        {
            this.Question = question;
            this.Answer = answer;
            NodeIdProvider = new DesktopNodeIdProvider(new NodeIdProvider(question));
            // The provider must be assigned before the accessibility helper is built, because the
            // helper receives it; both then derive ids from the same provider.
            AccessibilityHelper = new AccessibilityHelper(question, NodeIdProvider);
        }

        public string Render()
        {
            return TransformText();
        }

        protected string RTL(string className)
        {
            return this.Question.RTL(className);
        }
    }
}
