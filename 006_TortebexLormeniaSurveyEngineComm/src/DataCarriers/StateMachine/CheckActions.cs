/*
 * Two check actions, each built from a question statement and passed to the FSM_Check base, whose
 * Traverse sends the action to a converter method of its own. Besides the statement handed to the
 * base, they hold no state.
 */
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
    public class FSMControlMultiSum : FSM_Check
	{
		/// <summary>
		/// The statement is passed to FSM_Check unchanged; this class adds no checks of its own.
		/// </summary>
		public FSMControlMultiSum(QuestionStmt questionStatement)
            : base(questionStatement) { }

        /// <summary>
        /// Dispatches to CheckMultiSumAction, so a converter tells this check apart by the method
        /// called, not by inspecting the type.
        /// </summary>
        public override void Traverse(IStateMachineConverter converter)
		{
			converter.CheckMultiSumAction(this);
		}
	}

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    [System.Serializable]
    public class FSMControlMultiItemsSelected : FSM_Check
    {
        public FSMControlMultiItemsSelected(QuestionStmt questionStatement)
            : base(questionStatement)
        { }

        /// <summary>
        /// Dispatches to CheckMultiItemsSelectedAction instead of the multi-sum callback.
        /// </summary>
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckMultiItemsSelectedAction(this);
        }
    }
}
