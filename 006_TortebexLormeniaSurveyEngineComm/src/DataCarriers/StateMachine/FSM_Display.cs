/*
 * Action that shows an FSM_Page through the converter's DisplayAction; the parameterless
 * constructor leaves Page null until it is assigned.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Display : FSM_Action
	{
		private FSM_Page page;

	    public FSM_Display()
	    {
	    }	    

		public FSM_Page Page
		{
			get { return page; }
			set { page = value; }
		}

		public FSM_Display(FSM_Page page)
		{
			this.page = page;
		}

        public override void Traverse(IStateMachineConverter converter)
        {
            converter.DisplayAction(this);
        }
	}
}
