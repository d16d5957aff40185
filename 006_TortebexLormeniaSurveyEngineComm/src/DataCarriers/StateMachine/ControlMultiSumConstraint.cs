/*
 * A Constraint subtype that adds nothing and passes its Question and question id straight to the
 * base constructor.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class ControlMultiSumConstraint : Constraint
    {
        public ControlMultiSumConstraint(Question q, string questionId)
            : base(q, questionId)
        {
        }
    }
}
