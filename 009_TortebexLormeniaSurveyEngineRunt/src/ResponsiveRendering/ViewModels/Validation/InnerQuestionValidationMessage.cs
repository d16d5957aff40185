/*
 * Immutable record of one validation message for an inner question: its id, validation and message
 * types, the resource message, and an answer substitution that may be absent.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Validation;
using Newtonsoft.Json;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
    public class InnerQuestionValidationMessage
    {
        public InnerQuestionValidationMessage(
            string questionId,
            ValidationType validationType,
            MessageType messageType,
            ResourceMessage resourceMessage,
            AnswerSubstitution answerSubstitution = null)
        {
            QuestionId = questionId;
            ValidationType = validationType;
            MessageType = messageType;
            ResourceMessage = resourceMessage;
            AnswerSubstitution = answerSubstitution;
        }

        public string QuestionId { get; }
        public ValidationType ValidationType { get; }
        public MessageType MessageType { get; }

        /// <summary>
        /// Kept out of JSON, so the serialized form carries the resolved Text in place of the
        /// reader and the raw substitutions.
        /// </summary>
        [JsonIgnore]
        public ResourceMessage ResourceMessage { get; }

        /// <summary>
        /// Resolved again on every read through ResourceMessage.ToString, and null when no resource
        /// message was given.
        /// </summary>
        public string Text => ResourceMessage?.ToString();
        public AnswerSubstitution AnswerSubstitution { get; }
    }
}
