/*
 * Action that names a block to call and carries the state to return to, its ProcedureBlockType and
 * an optional progress fraction. It routes itself to the converter's CallBlockAction. The return
 * state is fixed at construction, while the block name, type and progress can be changed
 * afterwards.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_CallBlock : FSM_Action
    {
        private readonly FSM_State returnState;
        private string blockName;
        private ProcedureBlockType procedureBlockType;
        /// <summary>
        /// Null until a value is assigned, so readers must handle a missing fraction.
        /// </summary>
        private double? progressFraction;
        /// <summary>
        /// Excluded from serialization, so after a round trip ProgressBarDisplayed reads 0 until it
        /// is set again.
        /// </summary>
        [System.NonSerialized]
        private int progressBarDisplayed;

        public ProcedureBlockType ProcedureBlockType
        {
            get { return procedureBlockType; }
            set { procedureBlockType = value; }
        }

        public string BlockName
        {
            get { return blockName; }
            set { blockName = value; }
        }

        public FSM_CallBlock(string blockName, FSM_State returnState, ProcedureBlockType procedureBlockType)
        {
            this.blockName = blockName;
            this.returnState = returnState;
            this.procedureBlockType = procedureBlockType;
        }

        public FSM_State ReturnState
        {
            get { return returnState; }
        }

        public double? ProgressFraction
        {
            get { return progressFraction; }
            set { progressFraction = value; }
        }

        public int ProgressBarDisplayed
        {
            get { return progressBarDisplayed; }
            set { progressBarDisplayed = value; }
        }

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.CallBlockAction(this);
        }
    }
}
