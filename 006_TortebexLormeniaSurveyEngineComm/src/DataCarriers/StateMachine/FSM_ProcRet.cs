/*
 * An action with no data that calls the converter's ProcedureReturn when traversed.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_ProcRet.
	/// </summary>
	[System.Serializable]
	public class FSM_ProcRet : FSM_Action
	{
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.ProcedureReturn(this);
        }
	}
}
