/*
 * Groups an ordered list of states with a forward and a backward exit state. Each AddState also
 * advances the Dir built for the section's traverse order, so the list and the direction data grow
 * together.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

	/// <summary>
	/// Summary description for FSM_Section.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class FSM_Section
	{
		private string name;
        public string Name
		{
			get { return name; }
			set { name = value; }
		}

        /// <summary>
        /// Both exit states start as new states with no id; the two-argument constructor registers
        /// them with the state machine.
        /// </summary>
        private FSM_StateCollection states = new FSM_StateCollection();
		private FSM_State bckExitState = new FSM_State();
		private FSM_State fwdExitState = new FSM_State();

		public FSM_Section() {}

		public FSM_State FwdExitState
		{
			get { return fwdExitState; }
			set { fwdExitState = value; }
		}

		public FSM_State BckExitState
		{
			get { return bckExitState; }
			set { bckExitState = value; }
		}

		/// <summary>
		/// Returns a new array on each call, so changing it does not change the section.
		/// </summary>
		public FSM_State[] States
		{
			get { return states.Array; }
		}

		private Dir dir;
		public Dir Dir
		{
			get { return dir; }
		}

		/// <summary>
		/// The exit states go into the machine's state dictionary, where any state still without an
		/// id gets one, but they are not added to this section's own list.
		/// </summary>
		public FSM_Section(StateMachine fsm, TraverseOrderType order)
		{
			fsm.AddState(fwdExitState);
			fsm.AddState(bckExitState);
			dir = new Dir(order);
		}
		
		/// <summary>
		/// AddState relies on dir, which only this constructor's sibling with two arguments
		/// creates. The return value is the zero-based index: the first state gives 0 and the third
		/// gives 2.
		/// </summary>
		public int AddState(FSM_State state)
		{
			states.Add(state);
			dir.Add();
			return states.Count - 1;
		}
	}
}
