/*
 * An untyped list of Constraint objects. The indexer casts each stored item back to Constraint.
 * Add appends to the inner ArrayList, which checks for neither null nor duplicates.
 */
using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[Serializable]
	public class ConstraintCollection : CollectionBase
	{
		#region Indexers

		public Constraint this[int idx]
		{
			get => (Constraint) InnerList[idx];
            set => InnerList[idx] = value;
        }

		#endregion

		#region Collection Set Methods

		public void Add(Constraint c)
		{
			InnerList.Add(c);
		}

		#endregion
	}
}
