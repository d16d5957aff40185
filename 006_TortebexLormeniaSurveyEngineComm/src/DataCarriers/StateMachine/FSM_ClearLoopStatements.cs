/*
 * Action carrying a list of LoopStmt and routing itself to the converter's
 * ClearLoopStatementsAction. The constructor stores the caller's list reference, so later changes
 * to that list show through LoopStatements.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_ClearLoopStatements : FSM_Action
	{
	    private readonly List<LoopStmt> loopStatements;

        public FSM_ClearLoopStatements(List<LoopStmt> loopStatements)
		{
			this.loopStatements = loopStatements;
		}

	    public List<LoopStmt> LoopStatements
	    {
	        get { return loopStatements; }
	    }

        public override void Traverse(IStateMachineConverter converter)
        {         
            converter.ClearLoopStatementsAction(this);
        }
	}
}
