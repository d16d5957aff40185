/*
 * Loop action that keeps a LoopStmt and four FSM_SJmp jumps, all fixed at construction, and routes
 * itself to the converter's LoopAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Loop : FSM_Action
    {
        private readonly LoopStmt loopStmt;
        private readonly FSM_SJmp bckJump;
        private readonly FSM_SJmp fwdJump;
        private readonly FSM_SJmp loopFwdJump;
        private readonly FSM_SJmp loopBckJump;

        public FSM_SJmp BckJump
        {
            get { return bckJump; }
        }

        public FSM_SJmp FwdJump
        {
            get { return fwdJump; }
        }

        public FSM_SJmp LoopBckJump
        {
            get { return loopBckJump; }
        }

        public FSM_SJmp LoopFwdJump
        {
            get { return loopFwdJump; }
        }

        public LoopStmt LoopStmt
        {
            get { return loopStmt; }
        }

        /// <summary>
        /// Parameters come in the order loop-forward, loop-back, forward, back, which differs from
        /// the field declaration order. All four share one type, so passing them in field order
        /// would swap the jumps without any compile error.
        /// </summary>
        public FSM_Loop(LoopStmt loopStmt,
                        FSM_SJmp loopFwdJump,
                        FSM_SJmp loopBackJump,
                        FSM_SJmp fwdJump,
                        FSM_SJmp backJump)
        {
            this.loopStmt = loopStmt;
            this.loopFwdJump = loopFwdJump;
            this.fwdJump = fwdJump;
            this.loopBckJump = loopBackJump;
            this.bckJump = backJump;
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.LoopAction(this);
        }
    }
}
