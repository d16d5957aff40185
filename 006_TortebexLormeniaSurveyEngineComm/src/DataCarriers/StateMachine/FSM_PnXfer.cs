/*
 * An action that pairs a question statement with a target state and hands both to the converter's
 * PnXferAction during traversal.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_PnXfer.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
    public class FSM_PnXfer : FSM_Action
	{
		/// <summary>
		/// Target state; both it and the question statement can be replaced after construction
		/// through their setters.
		/// </summary>
		private FSM_State state;
		public FSM_State State
		{
			get { return state; }
			set { state = value; }
		}

		private QuestionStmt questionStmt;
        public QuestionStmt QuestionStmt
		{
			get { return questionStmt; }
			set { questionStmt = value; }
		}

        /// <summary>
        /// Stores both arguments as given, without null checks.
        /// </summary>
        public FSM_PnXfer(QuestionStmt questionStatement, FSM_State state)
			: base()
		{
            questionStmt = questionStatement;
            this.state = state;
		}
		
        public override void Traverse(IStateMachineConverter converter)
		{
			converter.PnXferAction(this);
		}
	}
}
