/*
 * Carries a placeholder token with an optional conjunction, plus separator and quote strings.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
    public class AnswerSubstitution
    {
        /// <summary>
        /// These are public mutable fields with defaults, unlike the get-only Placeholder and
        /// Conjunction set by the constructor, where Conjunction stays null when omitted.
        /// </summary>
        public string Separator = ", ";
        public string QuoteBegin = "«";
        public string QuoteEnd = "»";

        public AnswerSubstitution(string placeholder, string conjunction = null)
        {
            Placeholder = placeholder;
            Conjunction = conjunction;
        }

        public string Placeholder { get; }
        public string Conjunction { get; }
    }
}
