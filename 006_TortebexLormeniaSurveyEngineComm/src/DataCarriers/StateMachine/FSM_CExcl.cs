/*
 * Logical check action that keeps a question statement and a logical constraint index from
 * FSM_CheckLogical, and routes itself to the converter's CheckExclusivityAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
	public class FSM_CExcl : FSM_CheckLogical
	{
	    public FSM_CExcl(QuestionStmt questionStatement, int logicalConstraintIndex)
            : base(questionStatement, logicalConstraintIndex)
        {
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckExclusivityAction(this);
        }
	}
}
