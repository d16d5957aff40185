/*
 * Action wrapping a DirectiveStmt that is set once by the constructor and exposed read-only. When
 * traversed it routes itself to the converter's DirectiveAction.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Directive : FSM_Action
    {
        private readonly DirectiveStmt statement;
        public FSM_Directive(DirectiveStmt statement)
        {
            this.statement = statement;
        }

        public DirectiveStmt Statement
        {
            get
            {
                return statement;
            }
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.DirectiveAction(this);
        }
    }
}
