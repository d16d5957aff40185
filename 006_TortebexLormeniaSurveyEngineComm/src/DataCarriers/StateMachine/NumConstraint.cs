/*
 * A constraint on a question's numeric input; it adds nothing to Constraint beyond its type.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    [System.Serializable]
    public class NumConstraint : Constraint
    {
        /// <summary>
        /// Passes both arguments to Constraint unchanged.
        /// </summary>
        public NumConstraint(Question q, string questionId) :
            base(q, questionId)
        {
        }
    }
}
