/*
 * A constraint that records which logical rule applies to a question. The MaxDiff variant names
 * two question ids instead of one question and always carries the MAXDIFF rule.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    [System.Serializable]
    public class LogicalConstraint : Constraint
    {
        /// <summary>
        /// Only six distinct values exist, 0 through 5; the other names are aliases that share
        /// them. For example, Required and Requested both equal REQUIRED, so code cannot tell them
        /// apart, and ToString on a shared value may return any of its names.
        /// </summary>
        public enum ConstraintRules
        {
            REQUIRED,
            RANKED,
            SPECIFY,
            RANGE,
            EXCLUSIVITY,
            MAXDIFF,

            Required = REQUIRED,

            Requested = REQUIRED,

            Ranking = RANKED,

            CodeSpecDependency = SPECIFY,

            Range = RANGE,

            ExclusiveAnswerSelection = EXCLUSIVITY
        }

        private ConstraintRules constraintRule;

        public ConstraintRules ConstraintRule
        {
            get { return constraintRule; }
            set { constraintRule = value; }
        }

        /// <summary>
        /// Leaves the rule at its default, REQUIRED (value 0).
        /// </summary>
        public LogicalConstraint()
        {
        }

        public LogicalConstraint(Question q, string questionId, ConstraintRules rule)
            : base(q, questionId)
        {
            constraintRule = rule;
        }
    }

    [System.Serializable]
    public class MaxDiffConstraint : LogicalConstraint
    {
        public string FirstQuestionId { get; }

        public string SecondQuestionId { get; }

        /// <summary>
        /// Uses the parameterless base constructor, so no question is attached; the two ids can
        /// only be set here.
        /// </summary>
        public MaxDiffConstraint(string firstQuestionId, string secondQuestionId)
        {
            FirstQuestionId = firstQuestionId;
            SecondQuestionId = secondQuestionId;
            ConstraintRule = ConstraintRules.MAXDIFF;
        }
    }
}
