/*
 * Maps state ids to states on a Hashtable. States that arrive without an id are numbered from a
 * counter, and states that already have one are stored under it.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Holds collection of FSM_States
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class FSM_StateDictionary : System.Collections.DictionaryBase
	{
		/// <summary>
		/// Not serialized, so after binary deserialization numbering restarts from 0 unless
		/// SetStateCounter is called again.
		/// </summary>
		[System.NonSerialized]
		private int normalStateCount;
		
		public FSM_StateDictionary() { }

        /// <summary>
        /// The next state without an id gets stateCounter plus one; for example, 5 gives the next
        /// such state id 6.
        /// </summary>
        public void SetStateCounter(int stateCounter)
        {
            normalStateCount = stateCounter;
        }

		/// <summary>
		/// Indexer
		/// </summary>
		/// <param name="idx">Id of the FSM_State</param>
		public FSM_State this[int idx]
		{
			get { return (FSM_State)InnerHashtable[idx]; }
			set { InnerHashtable[idx] = value; }
		}

		internal void Add(FSM_State state)
		{
			// With the counter at 0, the first state without an id gets 1, the second 2, and so
			// on.
			if (!state.IsIdAssigned)
			{
				state.Id = ++normalStateCount;
				InnerHashtable[state.Id] = state;
			}
			else
			{
				// A state with the same id as one already stored replaces it without an error.
				InnerHashtable[state.Id] = state;
			}
		}

		/// <summary>
		/// Collection of FSM_States
		/// </summary>
		public ICollection Values
		{
			// Hashtable enumeration order is not sorted; StateMachine.Traverse sorts the keys
			// itself before visiting.
			get	{ return Dictionary.Values;	}
		}

		/// <summary>
		/// Collection of state id's
		/// </summary>
		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}
	}
}
