/*
 * Check action holding only a question statement from FSM_Check; when traversed it is routed to
 * the converter's CheckXssSafeAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
	public class FSM_CheckXssSafe : FSM_Check
	{
		public FSM_CheckXssSafe(QuestionStmt questionStatement)
            : base(questionStatement)
		{
		}
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckXssSafeAction(this);
        }
	}
}
