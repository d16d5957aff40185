/*
 * Action wrapping an EmailStmt that only the constructor can set, since the setter is private; it
 * is routed to the converter's EmailAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Email : FSM_Action
    {
        public EmailStmt EmailStmt { get; private set; }
        public FSM_Email(EmailStmt stmt)
        {
            EmailStmt = stmt;
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.EmailAction(this);
        }
    }
}
