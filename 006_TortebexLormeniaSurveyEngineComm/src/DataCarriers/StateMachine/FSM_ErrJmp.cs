/*
 * Jump to a target state that routes to the converter's ErrJmpAction instead of the plain
 * JmpAction.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_ErrJmp : FSM_Jmp
    {
        public FSM_ErrJmp(FSM_State state) : base(state)
        {
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.ErrJmpAction(this);
        }
    }
}
