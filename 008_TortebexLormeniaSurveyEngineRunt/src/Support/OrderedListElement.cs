/*
 * Pairs an object with the integer index that OrderedList sorts by; the index is fixed at
 * construction, while the object can be replaced.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public class OrderedListElement
	{
		private int index;
		private object obj;

		public int Index
		{
			get
			{
				return index;
			}

		}

		public object Object
		{
			get
			{
				return obj;
			}
			set
			{
				obj = value;
			}

		}

		public OrderedListElement(int index, object obj)
		{
			this.index = index;
			this.obj = obj;
		}
	}
}
