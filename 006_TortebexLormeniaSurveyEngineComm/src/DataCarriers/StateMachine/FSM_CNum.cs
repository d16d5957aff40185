/*
 * Check action carrying a question statement through FSM_Check, with no constraint index; it
 * routes itself to the converter's CheckNumericAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
	public class FSM_CNum : FSM_Check
	{
		public FSM_CNum(QuestionStmt questionStatement)
            : base(questionStatement)
		{
		}

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckNumericAction(this);
        }
	}
}
