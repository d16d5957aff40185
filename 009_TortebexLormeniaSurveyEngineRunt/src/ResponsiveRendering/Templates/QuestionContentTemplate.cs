/*
 * Serves as the base for templates that render the body of one question. A subclass writes its
 * inner markup in TransformText, using the id and aria helpers here, and Render then wraps that
 * output in a div carrying the container CSS classes and the question's content id. NP is a
 * NodeIdProvider built from the question, and AH an AccessibilityHelper built from the question
 * and that same NP instance.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    internal abstract class QuestionContentTemplate<T> : TemplateBase, IHtmlTemplate
        where T : QuestionViewModel
    {
        protected readonly T Question;
        /// <summary>
        /// Starts with the content class only; the field is readonly but the list is mutable, so
        /// subclasses can add classes before Render reads it.
        /// </summary>
        protected readonly IList<string> QuestionContentContainerCSSClasses;
        protected readonly INodeIdProvider NP;
        protected readonly AccessibilityHelper AH;

        #region Base question node ids

        /// <summary>
        /// Each method in the node id regions forwards its arguments unchanged to the method of the
        /// same name on NP.
        /// </summary>
        protected string QuestionTitleId()
        {
            return NP.QuestionTitleId();
        }

        protected string QuestionTextId()
        {
            return NP.QuestionTextId();
        }

        protected string QuestionInstructionId()
        {
            return NP.QuestionInstructionId();
        }

        protected string QuestionErrorId()
        {
            return NP.QuestionErrorId();
        }

        protected string QuestionInputId()
        {
            return NP.QuestionInputId();
        }

        #endregion

        #region Answer node ids

        /// <summary>
        /// Overloads take either the answer view model or just its code; each forwards to the
        /// matching NP overload.
        /// </summary>
        protected string AnswerId(AnswerViewModel answer)
        {
            return NP.AnswerId(answer);
        }

        protected string AnswerId(string answerCode)
        {
            return NP.AnswerId(answerCode);
        }

        protected string AnswerControlId(AnswerViewModel answer)
        {
            return NP.AnswerControlId(answer);
        }

        protected string AnswerTextId(AnswerViewModel answer)
        {
            return NP.AnswerTextId(answer);
        }

        protected string AnswerTextId(string answerCode)
        {
            return NP.AnswerTextId(answerCode);
        }

        protected string AnswerRightTextId(AnswerViewModel answer)
        {
            return NP.AnswerRightTextId(answer);
        }

        protected string AnswerInputId(AnswerViewModel answer)
        {
            return NP.AnswerInputId(answer);
        }

        protected string AnswerOtherId(AnswerViewModel answer)
        {
            return NP.AnswerOtherId(answer);
        }

        #endregion

        #region Scales node ids

        /// <summary>
        /// All scale helpers except the one-argument ScaleTextId take the answer along with the
        /// scale or its code and pass both on to NP.
        /// </summary>
        protected string ScaleId(AnswerViewModel answer, AnswerViewModel scale)
        {
            return NP.ScaleId(answer, scale);
        }

        protected string ScaleId(AnswerViewModel answer, string scaleCode)
        {
            return NP.ScaleId(answer, scaleCode);
        }

        protected string ScaleControlId(AnswerViewModel answer, string scaleCode)
        {
            return NP.ScaleControlId(answer, scaleCode);
        }

        protected string ScaleControlId(AnswerViewModel answer, AnswerViewModel scale)
        {
            return NP.ScaleControlId(answer, scale);
        }

        protected string ScaleTextId(AnswerViewModel scale)
        {
            return NP.ScaleTextId(scale);
        }

        protected string ScaleTextId(AnswerViewModel answer, AnswerViewModel scale)
        {
            return NP.ScaleTextId(answer, scale);
        }

        protected string ScaleTextId(AnswerViewModel answer, string scaleCode)
        {
            return NP.ScaleTextId(answer, scaleCode);
        }

        #endregion

        #region Accessibility

        /// <summary>
        /// The accessibility helpers likewise forward unchanged to AH and return the attribute text
        /// it produces.
        /// </summary>
        protected string AriaRequiredAttr()
        {
            return AH.AriaRequiredAttr();
        }

        /// <summary>
        /// invalid defaults to false, so a call without an argument passes false to AH.
        /// </summary>
        protected string AriaInvalidAttr(bool invalid = false)
        {
            return AH.AriaInvalidAttr(invalid);
        }

        protected string AriaErrorMessageAttr()
        {
            return AH.AriaErrorMessageAttr();
        }

        protected string AriaLabelledByQuestionAttr()
        {
            return AH.AriaLabelledByQuestionAttr();
        }

        protected string AriaLabelledByQuestionTextAndInstructionAttr()
        {
            return AH.AriaLabelledByQuestionTextAndInstructionAttr();
        }

        protected string AriaLabelByAnswer(AnswerViewModel answer)
        {
            return AH.AriaLabelByAnswer(answer);
        }

        protected string AriaLabelByAnswerTextAttr(AnswerViewModel answer)
        {
            return AH.AriaLabelByAnswerTextAttr(answer);
        }

        protected string AriaLabelledByAnswerTextAttr(AnswerViewModel answer)
        {
            return AH.AriaLabelledByAnswerTextAttr(answer);
        }

        protected string AriaLabelByAnswerAndScaleAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            return AH.AriaLabelByAnswerAndScaleAttr(answer, scale);
        }

        protected string AriaLabelByAnswerAndScaleTextsAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            return AH.AriaLabelByAnswerAndScaleTextsAttr(answer, scale);
        }

        protected string AriaLabelledByAnswerAndScaleTextsAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            return AH.AriaLabelledByAnswerAndScaleTextsAttr(answer, scale);
        }

        #endregion

        /// <summary>
        /// NP must be assigned before AH because AH is constructed with it; swapping the two lines
        /// would pass null.
        /// </summary>
        protected QuestionContentTemplate(T question)
        {
            Question = question;
            QuestionContentContainerCSSClasses = new List<string> { LormeniaQuestionStyles.QuestionContent };

            NP = new NodeIdProvider(question);
            AH = new AccessibilityHelper(question, NP);
        }

        public string Render()
        {
            // TransformText runs first, as the constructor argument, so subclass output is
            // complete before the wrapper div is built with the class list as it stands at that
            // moment.
            var divTemplate = new DivTemplate(TransformText(), QuestionContentContainerCSSClasses.ToArray());
            // The id comes from NP.QuestionContentId and goes through SetAttibute, so DivTemplate
            // writes it after the class attribute, HTML-encoded.
            divTemplate.SetAttibute("id", NP.QuestionContentId());

            return divTemplate.Render();
        }
    }
}
