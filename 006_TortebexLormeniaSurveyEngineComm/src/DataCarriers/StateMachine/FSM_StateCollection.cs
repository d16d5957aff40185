/*
 * A typed list of states on CollectionBase, with an indexer, Add and a copy as an array.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class FSM_StateCollection : CollectionBase
	{
		public FSM_StateCollection() {}

		/// <summary>
		/// An out-of-range index throws ArgumentOutOfRangeException from the inner list.
		/// </summary>
		public FSM_State this[int idx]
		{
			get { return (FSM_State) InnerList[idx]; }
			set { InnerList[idx] = value; }
		}

		public void Add(FSM_State c)
		{
			InnerList.Add(c);
		}

		/// <summary>
		/// Builds a new FSM_State array on every read, so changes to the array do not reach the
		/// collection.
		/// </summary>
		public FSM_State[] Array
		{
			get { return (FSM_State[]) InnerList.ToArray(typeof(FSM_State)); }
		}
	}
}
