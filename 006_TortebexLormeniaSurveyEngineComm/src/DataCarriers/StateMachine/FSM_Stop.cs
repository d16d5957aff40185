/*
 * An action with no data that calls the converter's StopAction when traversed.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_Stop.
	/// </summary>
	[System.Serializable]
	public class FSM_Stop : FSM_Action
	{
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.StopAction(this);
        }
	}
}
