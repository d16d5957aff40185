/*
 * Base for check actions that carries the QuestionStmt under check. It does not override Traverse,
 * so an FSM_Check used directly reaches the converter's UnknownAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Check : FSM_Action
    {
        private QuestionStmt questionStmt;

        public QuestionStmt QuestionStmt
        {
            get { return questionStmt; }
            set { questionStmt = value; }
        }

        public FSM_Check(QuestionStmt questionStatement)
        {
            questionStmt = questionStatement;
        }
    }
}
