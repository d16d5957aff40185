/*
 * Wraps a collection's untyped enumerator and casts each element to PanelistCredit when read
 * through the typed Current; MoveNext and Reset are passed through unchanged.
 */
using System.Collections;

namespace Tortebex.Lormenia.Panel
{
	/// <summary>
	/// Typed enumerator over a PanelistCreditCollection.
	/// </summary>
	public class PanelistCreditEnumerator : IEnumerator
	{
		private readonly IEnumerator baseEnumerator;

		public PanelistCreditEnumerator(PanelistCreditCollection mappings)
		{
			// A null collection throws NullReferenceException here.
			baseEnumerator = ((IEnumerable)mappings).GetEnumerator();
		}

		public PanelistCredit Current
		{
			// Throws InvalidCastException for an element that is not a PanelistCredit.
			get { return (PanelistCredit)baseEnumerator.Current; }
		}

		object IEnumerator.Current
		{
			get { return baseEnumerator.Current; }
		}

		public bool MoveNext()
		{
			return baseEnumerator.MoveNext();
		}

		public void Reset()
		{
			baseEnumerator.Reset();
		}
	}
}
