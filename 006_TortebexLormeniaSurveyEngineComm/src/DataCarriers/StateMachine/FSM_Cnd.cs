/*
 * Conditional action that pairs an expression id with a true jump and a false jump, all fixed at
 * construction, and routes itself to the converter's ConditionAction. This class does not evaluate
 * the expression or choose between the jumps; that is done by the converter.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Cnd
        : FSM_Action
    {
        private readonly int expressionId;
        private readonly FSM_Jmp trueJump;
        private readonly FSM_Jmp falseJump;

        public FSM_Jmp FalseJump
        {
            get { return falseJump; }
        }

        public FSM_Jmp TrueJump
        {
            get { return trueJump; }
        }

        public int ExpressionId
        {
            get { return expressionId; }
        }

        public FSM_Cnd(int expressionId, FSM_Jmp trueJump, FSM_Jmp falseJump)
        {
            this.expressionId = expressionId;
            this.trueJump = trueJump;
            this.falseJump = falseJump;
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.ConditionAction(this);
        }
    }
}
