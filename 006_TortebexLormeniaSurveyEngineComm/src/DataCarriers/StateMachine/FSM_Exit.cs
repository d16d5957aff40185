/*
 * Action without data that routes itself to the converter's ExitAction.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Exit : FSM_Action
    {
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.ExitAction(this);
        }
    }
}
