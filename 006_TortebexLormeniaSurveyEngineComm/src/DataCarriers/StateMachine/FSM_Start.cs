/*
 * An action with no data that calls the converter's StartAction when traversed.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_Start.
	/// </summary>
	[System.Serializable]
	public class FSM_Start : FSM_Action
	{
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.StartAction(this);
        }
	}
}
