/*
 * Jump action whose target FSM_State can be set at construction or later; the protected
 * parameterless constructor leaves the target null for subclasses to fill.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Jmp : FSM_Action
    {
        private FSM_State state;

        public FSM_State State
        {
            get { return state; }
            set { state = value; }
        }

        protected FSM_Jmp()
        {
        }

        public FSM_Jmp(FSM_State state)
        {
            this.state = state;
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.JmpAction(this);
        }
    }
}
