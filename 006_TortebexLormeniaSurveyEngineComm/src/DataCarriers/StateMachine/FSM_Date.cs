/*
 * Check action holding a question statement, with no constraint index; when traversed it is routed
 * to the converter's CheckDateAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
	public class FSM_Date : FSM_Check
	{
		public FSM_Date(QuestionStmt questionStatement)
            : base(questionStatement)
        {
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckDateAction(this);
        }
	}
}
