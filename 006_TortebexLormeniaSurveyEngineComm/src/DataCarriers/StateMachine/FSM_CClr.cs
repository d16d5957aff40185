/*
 * Action holding a VarCol that is set at construction and has no setter to replace it. It routes
 * itself to the converter's CClrAction, and the VarCol reference is stored exactly as given.
 */
using VarCol = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.VarCol;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_CClr : FSM_Action
    {
        private readonly VarCol vc;

        public FSM_CClr(VarCol vc)
        {
            this.vc = vc;
        }

        public VarCol VarCol
        {
            get { return vc; }
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CClrAction(this);
        }
    }
}
