/*
 * Logical check action with a question statement and a logical constraint index taken from
 * FSM_CheckLogical; when traversed it is routed to the converter's CheckRequiredAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
	public class FSM_CReq : FSM_CheckLogical
	{
        public FSM_CReq(QuestionStmt questionStatement, int logicalConstraintIndex)
            : base(questionStatement, logicalConstraintIndex)
		{
		}

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckRequiredAction(this);
        }
	}
}
