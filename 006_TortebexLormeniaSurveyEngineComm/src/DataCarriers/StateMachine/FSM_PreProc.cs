/*
 * An action that carries one question statement and hands it to the converter's PreProcAction
 * during traversal.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_PreProc.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
    public class FSM_PreProc : FSM_Action
	{
		private QuestionStmt questionStmt;
		public QuestionStmt QuestionStmt
		{
			get { return questionStmt; }
			set { questionStmt = value; }
		}

		/// <summary>
		/// Stores the statement as given; the setter can replace it later.
		/// </summary>
		public FSM_PreProc(QuestionStmt questionStatement)
			: base()
		{
			questionStmt = questionStatement;
		}

		public override void Traverse(IStateMachineConverter converter)
		{
			converter.PreProcAction(this);
		}
	}
}
