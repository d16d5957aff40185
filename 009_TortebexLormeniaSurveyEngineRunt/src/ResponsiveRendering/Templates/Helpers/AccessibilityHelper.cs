using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers
{
    /// <summary>
    /// A class for collection of helper methods related to accessibility
    /// </summary>
    public class AccessibilityHelper
    {
        /// <summary>
        /// Only Required and Instruction are read from the model. A null or empty Instruction
        /// counts as no instruction, so aria-labelledby falls back to the question text id and the
        /// text-and-instruction form lists the text id alone.
        /// </summary>
        private readonly QuestionViewModel _model;
        /// <summary>
        /// Every id placed in these attributes comes from this provider. It must be the same
        /// provider (desktop, mobile or plain) that produced the ids on the rendered elements, or
        /// aria-labelledby and aria-errormessage will point at the other layout's elements or at
        /// nothing. For example, a desktop provider over question "q1" gives
        /// aria-errormessage="desktop_q1_error".
        /// </summary>
        private readonly INodeIdProvider _np;

        /// <summary>
        /// Creates a new instance of <see cref="AccessibilityHelper"/>
        /// </summary>
        /// <param name="model">Question view model</param>
        /// <param name="nodeIdProvider">Question view model node Id provider</param>
        public AccessibilityHelper(QuestionViewModel model, INodeIdProvider nodeIdProvider)
        {
            // Other answers are labelled with inline aria-label text, and each text goes through
            // Encode before it is placed inside the quoted value. All other answers and scales are
            // referenced by element id, so no answer text is inlined for them.
            _model = model;
            _np = nodeIdProvider;
        }

        /// <summary>
        /// Returns 'aria-required="true"' when question is required, othrwise 'aria-required="false"' HTML attribute
        /// </summary>
        public string AriaRequiredAttr() => $@"aria-required=""{(_model.Required ? @"true" : @"false")}""";

        /// <summary>
        /// Returns 'aria-invalid="true"' when question is invalid, othrwise 'aria-invalid="false"' HTML attribute
        /// </summary>
        public string AriaInvalidAttr(bool invalid = false) => $@"aria-invalid=""{(invalid ? @"true" : @"false")}""";

        /// <summary>
        /// Returns 'aria-errormessage="[question error element id]"' HTML attribute
        /// </summary>
        public string AriaErrorMessageAttr() => $@"aria-errormessage=""{_np.QuestionErrorId()}""";

        /// <summary>
        /// If question has instruction, function returns 'aria-labelledby="[question instruction element id]"'
        /// otherwise 'aria-labelledby="[question text element id]"' HTML attribute
        /// </summary>
        public string AriaLabelledByQuestionAttr() =>
            $@"aria-labelledby=""{(string.IsNullOrEmpty(_model.Instruction) ? _np.QuestionTextId() : _np.QuestionInstructionId())}""";

        /// <summary>
        /// Returns 'aria-labelledby="[question text element id](if question instruction exists) [question instruction element id]"' HTML attribute
        /// </summary>
        public string AriaLabelledByQuestionTextAndInstructionAttr() =>
            $@"aria-labelledby=""{_np.QuestionTextId()}{(string.IsNullOrEmpty(_model.Instruction) ? "" : $" {_np.QuestionInstructionId()}")}""";

        /// <summary>
        /// Generates HTML attribute to give answers accessible template
        /// Returns aria-label="[answer text] [answer right text]" when answer is other.
        /// Returns aria-labelledby="[answer text element id] [answer right text element id]" when answer is not other.
        /// </summary>
        /// <returns>String with attribute for an answer</returns>
        public string AriaLabelByAnswer(AnswerViewModel answer) =>
            answer.IsOther ? AriaLabelByAnswerTextAttr(answer) : AriaLabelledByAnswerTextAttr(answer);

        /// <summary>
        /// Returns 'aria-label="[answer text](if answer right text exists) [answer right text]"' HTML attribute
        /// </summary>
        public string AriaLabelByAnswerTextAttr(AnswerViewModel answer) =>
            string.IsNullOrEmpty(answer.RightText)
                ? $@"aria-label=""{answer.Text.Encode()}"""
                : $@"aria-label=""{answer.Text.Encode()} {answer.RightText.Encode()}""";

        /// <summary>
        /// Returns 'aria-labelledby="[answer text element id](if answer right text element exists) [answer right text element id]"' HTML attribute
        /// </summary>
        public string AriaLabelledByAnswerTextAttr(AnswerViewModel answer) =>
            string.IsNullOrEmpty(answer.RightText)
                ? $@"aria-labelledby=""{_np.AnswerTextId(answer)}"""
                : $@"aria-labelledby=""{_np.AnswerTextId(answer)} {_np.AnswerRightTextId(answer)}""";

        /// <summary>
        /// Generate HTML attribute to give answers accessible template
        /// Returns aria-labelledby="[answer text element Id] [scale text element id]" when answer is not other.
        /// aria-label="[answer text] [scale text]" when answer is other.
        /// </summary>
        public string AriaLabelByAnswerAndScaleAttr(AnswerViewModel answer, AnswerViewModel scale) =>
            answer.IsOther ? AriaLabelByAnswerAndScaleTextsAttr(answer, scale) : AriaLabelledByAnswerAndScaleTextsAttr(answer, scale);

        /// <summary>
        /// Returns 'aria-label="[answer text] [scale text]"' HTML attribute
        /// </summary>
        public string AriaLabelByAnswerAndScaleTextsAttr(AnswerViewModel answer, AnswerViewModel scale) =>
            $@"aria-label=""{answer.Text.Encode()} {scale.Text.Encode()}""";

        /// <summary>
        /// Returns 'aria-labelledby="[answer text element id] [scale text element id]"' HTML attribute
        /// </summary>
        public string AriaLabelledByAnswerAndScaleTextsAttr(AnswerViewModel answer, AnswerViewModel scale) =>
            $@"aria-labelledby=""{_np.AnswerTextId(answer)} {_np.ScaleTextId(scale)}""";
    }
}
