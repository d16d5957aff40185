/*
 * An action that carries one question statement and hands it to the converter's StoreAction during
 * traversal.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_Store.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class FSM_Store : FSM_Action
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
        public FSM_Store(QuestionStmt questionStmt)
			: base()
		{
			this.questionStmt = questionStmt;
		}

		public override void Traverse(IStateMachineConverter converter)
		{
			converter.StoreAction(this);
		}
	}
}
