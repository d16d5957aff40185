/*
 * Builds the element ids and ARIA attribute strings that mobile grid question markup uses, and
 * wraps the markup produced by TransformText in an InnerQuestionTemplate. Every id starts with
 * "mobile_", then the question id and the answer code, and ends with a suffix per element, so the
 * labelledby attributes point at elements rendered with the matching id helpers.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    internal abstract class Grid3DMobileInnerQuestionContentTemplate<T> : TemplateBase
        where T: QuestionWithAnswersViewModel
    {
        /// <summary>
        /// Set once in the constructor; every id and ARIA helper reads it.
        /// </summary>
        protected readonly T Question;

        protected string AnswerId(AnswerViewModel answer)
        {
            return $"mobile_{Question.QuestionId}_{answer.Code}";
        }

        protected string AnswerInputId(AnswerViewModel answer)
        {
            return $"mobile_{Question.QuestionId}_{answer.Code}_input";
        }

        protected string AnswerTextId(AnswerViewModel answer)
        {
            return $"mobile_{Question.QuestionId}_{answer.Code}_text";
        }
        
        protected string AnswerRightTextId(AnswerViewModel answer)
        {
            return $"mobile_{Question.QuestionId}_{answer.Code}_text_right";
        }

        protected string AnswerOtherId(AnswerViewModel answer)
        {
            return $"mobile_{Question.QuestionId}_{answer.Code}_other";
        }

        /// <summary>
        /// For example, question id "q1", answer "r2" and scale "s3" give "mobile_q1_r2_s3".
        /// </summary>
        protected string ScaleId(AnswerViewModel answer, AnswerViewModel scale)
        {
            return $"mobile_{Question.QuestionId}_{answer.Code}_{scale.Code}";
        }

        protected string AriaRequiredAttr()
        {
            return "aria-required=\"" + (Question.Required ? "true" : "false") + "\"";
        }

        /// <summary>
        /// When Other is set, the label is built from the encoded answer text itself. Otherwise it
        /// references elements by id, so the markup must render AnswerTextId and, when RightText is
        /// non-empty, also AnswerRightTextId.
        /// </summary>
        protected string AriaLabelByAnswer(AnswerViewModel answer)
        {
            if (answer.Other != null)
            {
                return AriaLabelByAnswerTextAttr(answer);
            }

            return AriaLabelledByAnswerTextAttr(answer);
        }

        protected string AriaLabelByAnswerTextAttr(AnswerViewModel answer)
        {
            if (!string.IsNullOrEmpty(answer.RightText))
            {
                return $"aria-label=\"{answer.Text.Encode()} {answer.RightText.Encode()}\"";
            }
            return $"aria-label=\"{answer.Text.Encode()}\"";
        }
        
        protected string AriaLabelledByAnswerTextAttr(AnswerViewModel answer)
        {
            if (!string.IsNullOrEmpty(answer.RightText))
            {
                return $"aria-labelledby=\"{AnswerTextId(answer)} {AnswerRightTextId(answer)}\"";
            }
            return $"aria-labelledby=\"{AnswerTextId(answer)}\"";
        }

        public Grid3DMobileInnerQuestionContentTemplate(T question)
        {
            Question = question;
        }

        /// <summary>
        /// Passes the TransformText output and Question to InnerQuestionTemplate and returns what
        /// it renders.
        /// </summary>
        public string Render()
        {
            return new InnerQuestionTemplate(TransformText(), Question).Render();
        }
    }
}
