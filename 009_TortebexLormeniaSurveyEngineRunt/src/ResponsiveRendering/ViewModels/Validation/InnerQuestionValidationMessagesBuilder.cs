/*
 * Turns the validation rules of every inner question in a 3D grid into messages re-keyed to
 * grid-specific resource ids. Each rule's message id is looked up in three maps: the general map
 * covers the required, selection-count, sum and consecutive ids, while the singular and plural
 * maps cover only the required id. Each hit yields one message with the original language, reader
 * and substitutions, plus a ^CTITLE^ substitution for the inner question's text. Singular and
 * plural hits also get an AnswerSubstitution. Ids found in no map yield nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
    /// <summary>
    /// Resource ids of the grid variants; the general map below points to these.
    /// </summary>
    public class InnerQuestionValidationMessageIds
    {
        public const string Required = "WI_REQUIRED_11_3D";
        public const string RequiredMultigrid = "WI_REQUIRED_11_3D_TR";
        public const string RequiredSingularForm = "WI_REQUIRED_1N_3D";
        public const string RequiredPluralForm = "WI_REQUIRED_MN_3D";
        public const string MultiItemsSelectedEqual = "WI_CTRL_ITEMS_SELECTED_EQUAL_3D";
        public const string MultiItemsSelectedEqualOne = "WI_CTRL_ITEMS_SELECTED_EQUAL_1_3D";
        public const string MultiItemsSelectedMinMax = "WI_CTRL_ITEMS_SELECTED_MINMAX_3D";
        public const string MultiItemsSelectedMinOne = "WI_CTRL_ITEMS_SELECTED_MIN_1_3D";
        public const string MultiItemsSelectedMin = "WI_CTRL_ITEMS_SELECTED_MIN_3D";
        public const string MultiItemsSelectedMaxOne = "WI_CTRL_ITEMS_SELECTED_MAX_1_3D";
        public const string MultiItemsSelectedMax = "WI_CTRL_ITEMS_SELECTED_MAX_3D";
        public const string MultiItemsSumEqual = "WI_CTRL_SUM_EQUAL_3D";
        public const string MultiItemsSumMinMax = "WI_CTRL_SUM_MINMAX_3D";
        public const string MultiItemsSumMin = "WI_CTRL_SUM_MIN_3D";
        public const string MultiItemsSumMax = "WI_CTRL_SUM_MAX_3D";
        public const string Consecutive = "WI_CONSECUTIVE_3D";
    }

    public class InnerQuestionValidationMessagesBuilder
    {
        /// <summary>
        /// Lazy iterator: nothing runs until the result is enumerated, and each enumeration
        /// rebuilds every message. It needs grid3D, its Questions, each ValidationRules, and each
        /// rule's ResourceMessage and Substitutions to be non-null. Example: a rule with
        /// WI_REQUIRED_11 matches all three maps and yields three messages, General, Singular and
        /// Plural, in that order, while a rule with WI_CTRL_SUM_MIN yields one General message.
        /// </summary>
        public IEnumerable<InnerQuestionValidationMessage> Build(Grid3DViewModel grid3D)
        {
            foreach (var innerQuestion in grid3D.Questions)
            {
                foreach (var innerQuestionValidation in innerQuestion.ValidationRules)
                {
                    var originalMessage = innerQuestionValidation.ResourceMessage;
                    // Union appends the question-title substitution and drops duplicates according
                    // to TextSubstitution equality. This one array is then shared by every message
                    // built from this rule.
                    var substitutions = originalMessage.Substitutions.Union(new []{QuestionTextSubstitution(innerQuestion.Text)}).ToArray();

                    if (_general.ContainsKey(originalMessage.MessageId))
                    {
                        var generalMessageId = _general[originalMessage.MessageId];
                        var resourceMessage = new ResourceMessage(
                            originalMessage.LanguageId,
                            originalMessage.ResourceReader,
                            generalMessageId,
                            substitutions);

                        yield return new InnerQuestionValidationMessage(
                            innerQuestion.QuestionId,
                            innerQuestionValidation.Type,
                            MessageType.General,
                            resourceMessage);
                    }

                    // Checked apart from the general map, not as an else, so one id can produce
                    // several messages.
                    if (_singular.ContainsKey(originalMessage.MessageId))
                    {
                        var singularMessageId = _singular[originalMessage.MessageId];
                        var resourceMessage = new ResourceMessage(
                            originalMessage.LanguageId,
                            originalMessage.ResourceReader,
                            singularMessageId,
                            substitutions);

                        // Singular and plural messages report ValidationType.Required instead of
                        // the rule's own Type.
                        var answerSubstitution = new AnswerSubstitution("^MISSING^");
                        yield return new InnerQuestionValidationMessage(
                            innerQuestion.QuestionId,
                            ValidationType.Required,
                            MessageType.Singular,
                            resourceMessage,
                            answerSubstitution);
                    }

                    if (_plural.ContainsKey(originalMessage.MessageId))
                    {
                        var pluralMessageId = _plural[originalMessage.MessageId];
                        var resourceMessage = new ResourceMessage(
                            originalMessage.LanguageId,
                            originalMessage.ResourceReader,
                            pluralMessageId,
                            substitutions);

                        // The AND resource text in the message's language, padded with one space
                        // on each side; a null lookup interpolates as empty, which leaves two
                        // spaces.
                        var conjunction =
                            $" {originalMessage.ResourceReader.GetResource("AND").get(originalMessage.LanguageId)} ";

                        var answerSubstitution = new AnswerSubstitution("^MISSING_AND^", conjunction);
                        yield return new InnerQuestionValidationMessage(
                            innerQuestion.QuestionId,
                            ValidationType.Required,
                            MessageType.Plural,
                            resourceMessage,
                            answerSubstitution);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the ^CTITLE^ substitution, with the inner question's text as its value.
        /// </summary>
        private TextSubstitution QuestionTextSubstitution(string text)
        {
            return new TextSubstitution("^CTITLE^", text);
        }

        /// <summary>
        /// Maps a rule's message id to its grid variant. Keys match exactly, so
        /// WI_CTRL_ITEMS_SELECTED_MIN_1 and WI_CTRL_ITEMS_SELECTED_MIN are separate entries, not
        /// prefix matches.
        /// </summary>
        private readonly Dictionary<string, string> _general = new Dictionary<string, string>
        {
            {"WI_REQUIRED_11", InnerQuestionValidationMessageIds.Required},
            {"WI_CTRL_ITEMS_SELECTED_EQUAL", InnerQuestionValidationMessageIds.MultiItemsSelectedEqual},
            {"WI_CTRL_ITEMS_SELECTED_EQUAL_1", InnerQuestionValidationMessageIds.MultiItemsSelectedEqualOne},
            {"WI_CTRL_ITEMS_SELECTED_MINMAX", InnerQuestionValidationMessageIds.MultiItemsSelectedMinMax},
            {"WI_CTRL_ITEMS_SELECTED_MIN_1", InnerQuestionValidationMessageIds.MultiItemsSelectedMinOne},
            {"WI_CTRL_ITEMS_SELECTED_MIN", InnerQuestionValidationMessageIds.MultiItemsSelectedMin},
            {"WI_CTRL_ITEMS_SELECTED_MAX_1", InnerQuestionValidationMessageIds.MultiItemsSelectedMaxOne},
            {"WI_CTRL_ITEMS_SELECTED_MAX", InnerQuestionValidationMessageIds.MultiItemsSelectedMax},
            {"WI_CTRL_SUM_EQUAL", InnerQuestionValidationMessageIds.MultiItemsSumEqual},
            {"WI_CTRL_SUM_MINMAX", InnerQuestionValidationMessageIds.MultiItemsSumMinMax},
            {"WI_CTRL_SUM_MIN", InnerQuestionValidationMessageIds.MultiItemsSumMin},
            {"WI_CTRL_SUM_MAX", InnerQuestionValidationMessageIds.MultiItemsSumMax},
            {"WI_CONSECUTIVE", InnerQuestionValidationMessageIds.Consecutive}
        };

        /// <summary>
        /// The value is written as a literal equal to
        /// InnerQuestionValidationMessageIds.RequiredSingularForm, so changing that constant does
        /// not change this map.
        /// </summary>
        private readonly Dictionary<string, string> _singular = new Dictionary<string, string>
        {
            {"WI_REQUIRED_11", "WI_REQUIRED_1N_3D"},
        };

        /// <summary>
        /// Likewise written as a literal equal to RequiredPluralForm.
        /// </summary>
        private readonly Dictionary<string, string> _plural = new Dictionary<string, string>
        {
            {"WI_REQUIRED_11", "WI_REQUIRED_MN_3D"},
        };
    }
}
