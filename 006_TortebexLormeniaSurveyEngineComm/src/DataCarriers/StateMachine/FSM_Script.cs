/*
 * An action that wraps one script statement and passes it to the converter's ScriptAction during
 * traversal.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_Script.
	/// </summary>
	[System.Serializable]
	public class FSM_Script : FSM_Action
	{
		/// <summary>
		/// Readonly, so the statement is fixed once the constructor has run.
		/// </summary>
		private readonly ScriptStmt scriptStmt;
        public ScriptStmt ScriptStmt
		{
			get { return scriptStmt; }
		}

        public FSM_Script(ScriptStmt stmt)
			: base()
		{
			scriptStmt = stmt;
		}
		
        public override void Traverse(IStateMachineConverter converter)
		{
			converter.ScriptAction(this);
		}
	}
}
