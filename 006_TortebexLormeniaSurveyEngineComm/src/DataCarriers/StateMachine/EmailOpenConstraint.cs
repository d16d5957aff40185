/*
 * A Constraint subtype with no members of its own; it forwards the Question and question id to the
 * base constructor.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class EmailOpenConstraint : Constraint
    {
        public EmailOpenConstraint(Question question, string questionId)
            : base(question, questionId)
        {
        }
    }
}
