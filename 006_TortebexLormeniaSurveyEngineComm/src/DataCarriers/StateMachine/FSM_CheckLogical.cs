/*
 * Adds an integer logical constraint index, fixed at construction, to FSM_Check. It does not
 * override Traverse, so only its subclasses reach specific converter methods.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
    public class FSM_CheckLogical : FSM_Check
    {
        private readonly int logicalConstraintIndex;

        public FSM_CheckLogical(QuestionStmt questionStatement, int logicalConstraintIndex)
            : base(questionStatement)
        {
            this.logicalConstraintIndex = logicalConstraintIndex;
        }

        public int LogicalConstraintIndex
        {
            get { return logicalConstraintIndex; }
        }
    }
}
