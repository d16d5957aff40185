/*
 * Action that carries a replaceable QuestionStmt and routes itself to the converter's PnPushAction
 * when traversed. It has the same shape as FSM_BgXfer but a different converter callback.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Serializable]
	public class FSM_PnPush
        : FSM_Action
	{
		private QuestionStmt questionStmt;

		public QuestionStmt QuestionStmt
		{
			get { return questionStmt; }
			set { questionStmt = value; }
		}

        public FSM_PnPush(QuestionStmt questionStatement)
		{
            questionStmt = questionStatement;
		}

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.PnPushAction(this);
        }
	}
}
