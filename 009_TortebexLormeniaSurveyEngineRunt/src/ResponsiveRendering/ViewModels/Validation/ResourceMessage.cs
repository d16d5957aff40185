/*
 * Pairs a message id with a language, a resource reader and text substitutions, and resolves them
 * into the final string when ToString is called.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
    public class ResourceMessage
    {
        public ResourceMessage(
            int languageId,
            IResourceMessageReader resourceReader,
            string messageId,
            params TextSubstitution[] substitutions)
        {
            LanguageId = languageId;
            ResourceReader = resourceReader;
            MessageId = messageId;
            Substitutions = substitutions;
        }

        public int LanguageId { get; }
        public IResourceMessageReader ResourceReader { get; }
        public string MessageId { get; }
        public TextSubstitution[] Substitutions { get; }

        public override string ToString()
        {
            // A null lookup result becomes an empty string, so the message then resolves to empty.
            var resourceValue = ResourceReader.GetResource(MessageId).get(LanguageId) ?? string.Empty;

            // Substitutions run in array order with ordinal Replace, so a later label can match
            // text that an earlier value put in. For example, "Pick ^CTITLE^" with ^CTITLE^ set to
            // "Q1" gives "Pick Q1".
            return Substitutions.Aggregate(resourceValue, (current, item) => current.Replace(item.Label, item.Value));
        }
    }
}
