/*
 * Action that carries a QuestionStmt and routes itself to the converter's BgXferAction. The
 * constructor sets the statement, but the QuestionStmt property can replace it later.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_BgXfer
        : FSM_Action
    {
        private QuestionStmt questionStmt;

        public QuestionStmt QuestionStmt
        {
            get { return questionStmt; }
            set { questionStmt = value; }
        }

        public FSM_BgXfer(QuestionStmt questionStatement)
        {
            questionStmt = questionStatement;
        }
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.BgXferAction(this);
        }
    }
}
