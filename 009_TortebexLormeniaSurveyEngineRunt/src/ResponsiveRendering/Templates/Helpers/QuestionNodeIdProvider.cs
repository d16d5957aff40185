/*
 * Builds the HTML element ids for one question, its answers and its scale points from the
 * question's QuestionId, answer or scale codes and fixed suffixes. NodeIdProvider does the
 * formatting. DesktopNodeIdProvider and MobileNodeIdProvider wrap any INodeIdProvider and put
 * "desktop_" or "mobile_" in front of each id it returns, so one question can have a separate set
 * of ids for each layout. AccessibilityHelper takes an INodeIdProvider for its aria-labelledby and
 * aria-errormessage values, so those values only match rendered elements when the template builds
 * its ids through the same provider chain.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers
{
    /// <summary>
    /// Decorator that prefixes every id from the wrapped provider with "desktop_" and holds no
    /// other state. For example, with a NodeIdProvider for QuestionId "q1" as the base,
    /// QuestionErrorId() returns "desktop_q1_error".
    /// </summary>
    internal class DesktopNodeIdProvider : INodeIdProvider
    {
        private readonly INodeIdProvider _baseNodeIdProvider;

        /// <summary>
        /// The wrapped provider may itself be a decorator, in which case the prefixes stack: a
        /// desktop provider around a mobile one gives "desktop_mobile_q1_text".
        /// </summary>
        public DesktopNodeIdProvider(INodeIdProvider nodeIdProvider) => _baseNodeIdProvider = nodeIdProvider;

        public string QuestionId() => $"desktop_{_baseNodeIdProvider.QuestionId()}";
        public string QuestionTitleId() => $"desktop_{_baseNodeIdProvider.QuestionTitleId()}";
        public string QuestionTextId() => $"desktop_{_baseNodeIdProvider.QuestionTextId()}";
        public string QuestionInstructionId() => $"desktop_{_baseNodeIdProvider.QuestionInstructionId()}";
        public string QuestionContentId() => $"desktop_{_baseNodeIdProvider.QuestionContentId()}";
        public string QuestionErrorId() => $"desktop_{_baseNodeIdProvider.QuestionErrorId()}";
        public string QuestionInputId() => $"desktop_{_baseNodeIdProvider.QuestionInputId()}";
        /// <summary>
        /// This overload passes only answer.Code to the base's string overload, as do AnswerTextId,
        /// ScaleId and the two-argument ScaleTextId below. With NodeIdProvider as the base, both
        /// overloads give the same id.
        /// </summary>
        public string AnswerId(AnswerViewModel answer) => $"desktop_{_baseNodeIdProvider.AnswerId(answer.Code)}";
        public string AnswerId(string answerCode) => $"desktop_{_baseNodeIdProvider.AnswerId(answerCode)}";
        public string AnswerControlId(AnswerViewModel answer) => $"desktop_{_baseNodeIdProvider.AnswerControlId(answer)}";
        public string AnswerTextId(AnswerViewModel answer) => $"desktop_{_baseNodeIdProvider.AnswerTextId(answer.Code)}";
        public string AnswerTextId(string answerCode) => $"desktop_{_baseNodeIdProvider.AnswerTextId(answerCode)}";
        public string AnswerRightTextId(AnswerViewModel answer) => $"desktop_{_baseNodeIdProvider.AnswerRightTextId(answer)}";
        public string AnswerInputId(AnswerViewModel answer) => $"desktop_{_baseNodeIdProvider.AnswerInputId(answer)}";
        public string AnswerOtherId(AnswerViewModel answer) => $"desktop_{_baseNodeIdProvider.AnswerOtherId(answer)}";
        /// <summary>
        /// With QuestionId "q1", answer code "a2" and scale code "s3", this returns
        /// "desktop_q1_a2_s3".
        /// </summary>
        public string ScaleId(AnswerViewModel answer, AnswerViewModel scale) => $"desktop_{_baseNodeIdProvider.ScaleId(answer, scale.Code)}";
        public string ScaleId(AnswerViewModel answer, string scaleCode) => $"desktop_{_baseNodeIdProvider.ScaleId(answer, scaleCode)}";
        public string ScaleControlId(AnswerViewModel answer, string scaleCode) => $"desktop_{_baseNodeIdProvider.ScaleControlId(answer, scaleCode)}";
        public string ScaleControlId(AnswerViewModel answer, AnswerViewModel scale) => $"desktop_{_baseNodeIdProvider.ScaleControlId(answer, scale)}";
        public string ScaleTextId(AnswerViewModel scale) => $"desktop_{_baseNodeIdProvider.ScaleTextId(scale)}";
        public string ScaleTextId(AnswerViewModel answer, AnswerViewModel scale) => $"desktop_{_baseNodeIdProvider.ScaleTextId(answer, scale.Code)}";
        public string ScaleTextId(AnswerViewModel answer, string scaleCode) => $"desktop_{_baseNodeIdProvider.ScaleTextId(answer, scaleCode)}";
    }

    /// <summary>
    /// Same shape as the desktop decorator but with the "mobile_" prefix, so the two layouts of one
    /// question get ids such as "desktop_q1_text" and "mobile_q1_text" that do not clash.
    /// </summary>
    internal class MobileNodeIdProvider : INodeIdProvider
    {
        private readonly INodeIdProvider _baseNodeIdProvider;

        public MobileNodeIdProvider(INodeIdProvider nodeIdProvider) => _baseNodeIdProvider = nodeIdProvider;

        public string QuestionId() => $"mobile_{_baseNodeIdProvider.QuestionId()}";
        public string QuestionTitleId() => $"mobile_{_baseNodeIdProvider.QuestionTitleId()}";
        public string QuestionTextId() => $"mobile_{_baseNodeIdProvider.QuestionTextId()}";
        public string QuestionInstructionId() => $"mobile_{_baseNodeIdProvider.QuestionInstructionId()}";
        public string QuestionContentId() => $"mobile_{_baseNodeIdProvider.QuestionContentId()}";
        public string QuestionErrorId() => $"mobile_{_baseNodeIdProvider.QuestionErrorId()}";
        public string QuestionInputId() => $"mobile_{_baseNodeIdProvider.QuestionInputId()}";
        public string AnswerId(AnswerViewModel answer) => $"mobile_{_baseNodeIdProvider.AnswerId(answer.Code)}";
        public string AnswerId(string answerCode) => $"mobile_{_baseNodeIdProvider.AnswerId(answerCode)}";
        public string AnswerControlId(AnswerViewModel answer) => $"mobile_{_baseNodeIdProvider.AnswerControlId(answer)}";
        public string AnswerTextId(AnswerViewModel answer) => $"mobile_{_baseNodeIdProvider.AnswerTextId(answer.Code)}";
        public string AnswerTextId(string answerCode) => $"mobile_{_baseNodeIdProvider.AnswerTextId(answerCode)}";
        public string AnswerRightTextId(AnswerViewModel answer) => $"mobile_{_baseNodeIdProvider.AnswerRightTextId(answer)}";
        public string AnswerInputId(AnswerViewModel answer) => $"mobile_{_baseNodeIdProvider.AnswerInputId(answer)}";
        public string AnswerOtherId(AnswerViewModel answer) => $"mobile_{_baseNodeIdProvider.AnswerOtherId(answer)}";
        public string ScaleId(AnswerViewModel answer, AnswerViewModel scale) => $"mobile_{_baseNodeIdProvider.ScaleId(answer, scale.Code)}";
        public string ScaleId(AnswerViewModel answer, string scaleCode) => $"mobile_{_baseNodeIdProvider.ScaleId(answer, scaleCode)}";
        public string ScaleControlId(AnswerViewModel answer, string scaleCode) => $"mobile_{_baseNodeIdProvider.ScaleControlId(answer, scaleCode)}";
        public string ScaleControlId(AnswerViewModel answer, AnswerViewModel scale) => $"mobile_{_baseNodeIdProvider.ScaleControlId(answer, scale)}";
        public string ScaleTextId(AnswerViewModel scale) => $"mobile_{_baseNodeIdProvider.ScaleTextId(scale)}";
        public string ScaleTextId(AnswerViewModel answer, AnswerViewModel scale) => $"mobile_{_baseNodeIdProvider.ScaleTextId(answer, scale.Code)}";
        public string ScaleTextId(AnswerViewModel answer, string scaleCode) => $"mobile_{_baseNodeIdProvider.ScaleTextId(answer, scaleCode)}";
    }

    /// <summary>
    /// Base formatter that starts every id with the model's QuestionId and joins codes and suffixes
    /// to it with underscores, without escaping the codes. Nothing is cached, so QuestionId is read
    /// on each call.
    /// </summary>
    internal class NodeIdProvider : INodeIdProvider
    {
        private readonly QuestionViewModel _model;

        public NodeIdProvider(QuestionViewModel model) => _model = model;

        /// <summary>
        /// Returns QuestionId as is, and the other question ids add a suffix to it: "q1" gives
        /// "q1_title", "q1_text" or "q1_instruction".
        /// </summary>
        public string QuestionId() => _model.QuestionId;
        public string QuestionTitleId() => $"{_model.QuestionId}_title";
        public string QuestionTextId() => $"{_model.QuestionId}_text";
        public string QuestionInstructionId() => $"{_model.QuestionId}_instruction";
        public string QuestionContentId() => $"{_model.QuestionId}_content";
        public string QuestionErrorId() => $"{_model.QuestionId}_error";
        public string QuestionInputId() => $"{_model.QuestionId}_input";
        /// <summary>
        /// Answer code "a2" gives "q1_a2". The control, input, other and text variants add
        /// "_control", "_input", "_other" and "_text" to that id.
        /// </summary>
        public string AnswerId(AnswerViewModel answer) => $"{_model.QuestionId}_{answer.Code}";
        public string AnswerId(string answerCode) => $"{_model.QuestionId}_{answerCode}";
        public string AnswerControlId(AnswerViewModel answer) => $"{_model.QuestionId}_{answer.Code}_control";
        public string AnswerTextId(AnswerViewModel answer) => AnswerTextId(answer.Code);
        public string AnswerTextId(string answerCode) => $"{_model.QuestionId}_{answerCode}_text";
        /// <summary>
        /// Extends the text id, turning "q1_a2_text" into "q1_a2_text_right". AccessibilityHelper
        /// adds this id after the text id in aria-labelledby when RightText is non-empty.
        /// </summary>
        public string AnswerRightTextId(AnswerViewModel answer) => $"{_model.QuestionId}_{answer.Code}_text_right";
        public string AnswerInputId(AnswerViewModel answer) => $"{_model.QuestionId}_{answer.Code}_input";
        public string AnswerOtherId(AnswerViewModel answer) => $"{_model.QuestionId}_{answer.Code}_other";
        /// <summary>
        /// Puts the answer code before the scale code, so the same scale code under different
        /// answers gives distinct ids.
        /// </summary>
        public string ScaleId(AnswerViewModel answer, AnswerViewModel scale) => ScaleId(answer, scale.Code);
        public string ScaleId(AnswerViewModel answer, string scaleCode) => $"{_model.QuestionId}_{answer.Code}_{scaleCode}";
        public string ScaleControlId(AnswerViewModel answer, string scaleCode) => $"{_model.QuestionId}_{answer.Code}_{scaleCode}_control";
        public string ScaleControlId(AnswerViewModel answer, AnswerViewModel scale) => $"{_model.QuestionId}_{answer.Code}_{scale.Code}_control";
        /// <summary>
        /// Leaves out the answer and uses a "scale" segment, so there is one text id per scale
        /// point for all answers: scale "s3" gives "q1_scale_s3_text". AccessibilityHelper's
        /// answer-and-scale aria-labelledby uses this form.
        /// </summary>
        public string ScaleTextId(AnswerViewModel scale) => $"{_model.QuestionId}_scale_{scale.Code}_text";
        public string ScaleTextId(AnswerViewModel answer, AnswerViewModel scale) => ScaleTextId(answer, scale.Code);
        /// <summary>
        /// Ties the scale text to one answer: answer "a2" and scale "s3" give "q1_a2_s3_text",
        /// which differs from the single-argument id for the same scale.
        /// </summary>
        public string ScaleTextId(AnswerViewModel answer, string scaleCode) => $"{_model.QuestionId}_{answer.Code}_{scaleCode}_text";
    }
}
