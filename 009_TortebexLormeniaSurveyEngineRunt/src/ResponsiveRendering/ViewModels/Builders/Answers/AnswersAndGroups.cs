/*
 * Pairs a collection of answer view models with a collection of answer group view models so both
 * can be passed or returned as one value.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers
{
    public class AnswersAndGroups
    {
        public System.Collections.Generic.IReadOnlyCollection<AnswerViewModel> Answers { get; set; }

        public System.Collections.Generic.IReadOnlyCollection<AnswerGroupViewModel> Groups { get; set; }

        /// <summary>
        /// Stores both collections as given, with no copying or null checks.
        /// </summary>
        public AnswersAndGroups(System.Collections.Generic.IReadOnlyCollection<AnswerViewModel> answers, System.Collections.Generic.IReadOnlyCollection<AnswerGroupViewModel> groups)
        {
            Answers = answers;
            Groups = groups;
        }
    }
}
