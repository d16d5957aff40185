/*
 * A state with an optional numeric id and an ordered list of actions; Traverse brackets the
 * actions with StateBegin and StateEnd.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Summary description for FSM_State.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class FSM_State
	{
		/// <summary>
		/// Not serialized, so a state restored by binary deserialization reports false here while
		/// Id keeps its value.
		/// </summary>
		[System.NonSerialized]
		private bool isIdAssigned;
		public bool IsIdAssigned
		{
			get { return isIdAssigned; }
		}

		private int id;
		public int Id
		{
			get { return id; }
			// Any assignment, including 0, marks the id as assigned, which stops
			// FSM_StateDictionary.Add from numbering the state.
			set
			{
				id = value;
				isIdAssigned = true;
			}
		}

		private FSM_ActionCollection actions = new FSM_ActionCollection();
		public FSM_ActionCollection Actions
		{
			get { return actions; }
			set { actions = value; }
		}

		public FSM_State() { }

		/// <summary>
		/// Gives the state a fixed id up front, so the dictionary keeps it instead of taking the
		/// next counter value.
		/// </summary>
		public FSM_State(int id)
		{
			this.id = id;
			isIdAssigned = true;
		}

		/// <summary>
		/// Visitor pattern entry point.
		/// </summary>
		public void Traverse(IStateMachineConverter converter)
		{
			// Actions are visited in collection order between StateBegin and StateEnd.
			converter.StateBegin(this);
			foreach (FSM_Action action in actions)
			{
				action.Traverse(converter);
			}
			converter.StateEnd(this);
		}
	}
}
