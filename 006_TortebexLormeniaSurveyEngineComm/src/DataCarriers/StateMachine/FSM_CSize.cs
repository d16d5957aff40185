/*
 * Check action holding only a question statement from FSM_Check, with no constraint index;
 * traversal routes it to the converter's CheckSizeAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
	public class FSM_CSize : FSM_Check
	{
	    public FSM_CSize(QuestionStmt questionStatement)
            : base(questionStatement)
        {
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckSizeAction(this);
        }
	}
}
