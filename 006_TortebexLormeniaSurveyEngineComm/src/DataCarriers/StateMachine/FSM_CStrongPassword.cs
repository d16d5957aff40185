/*
 * Check action holding only a question statement from FSM_Check, with no constraint index; when
 * traversed it is routed to the converter's CheckStrongPasswordAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_CStrongPassword : FSM_Check
    {
        public FSM_CStrongPassword(QuestionStmt questionStatement)
            : base(questionStatement)
        {
        }
        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckStrongPasswordAction(this);
        }
    }
}
