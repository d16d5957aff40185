/*
 * Collects objects tagged with an integer index and keeps them sorted by that index. Data returns
 * the objects in order from a cached list that is rebuilt only after an insert.
 */
using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public class OrderedList
	{
		private ArrayList list;
		private ArrayList ibuf = new ArrayList();
		private bool dirty = true;

		public virtual void InsertElement( object o, int index ) 
		{
			dirty = true;
			if( ibuf.Count > 0 ) 
			{
				int i = 0;
				// Using <= places a new element after existing ones with the same index; inserting
				// x@2, y@1 and then z@2 yields y, x, z.
				while ((i < ibuf.Count) && (((OrderedListElement)ibuf[i]).Index <= index)) 
				{
					i++;
				}
				ibuf.Insert(i, new OrderedListElement(index,o));
			} 
			else 
			{
				ibuf.Add(new OrderedListElement(index,o));
			}
		}

		public virtual ArrayList Data() 
		{
			if( dirty ) 
			{
				list = new ArrayList();
				IEnumerator em = ibuf.GetEnumerator();
				while (em.MoveNext())
				{    
					OrderedListElement ole = (OrderedListElement)em.Current;
					list.Add(ole.Object);
				}
				dirty = false;
			}
			// The same ArrayList instance is returned until the next insert, so changes a caller
			// makes to it also change the cache.
			return list;
		}

		public virtual int Size()
		{
			return ibuf.Count;
		}
	}
}
