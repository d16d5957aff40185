/*
 * Check action holding a question statement; it adds nothing to FSM_Check except routing itself to
 * the converter's CheckEmailOpenAction when traversed.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_EmailOpenCheck : FSM_Check
    {
        public FSM_EmailOpenCheck(QuestionStmt questionStatement)
            : base(questionStatement)
        {
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CheckEmailOpenAction(this);
        }
    }
}
