/*
 * Abstract base for state machine actions; Traverse sends any action without its own override to
 * the converter's UnknownAction.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public abstract class FSM_Action
    {
        public virtual void Traverse(IStateMachineConverter converter)
        {
            converter.UnknownAction(this);
        }

        protected FSM_Action() { }
    }
}
