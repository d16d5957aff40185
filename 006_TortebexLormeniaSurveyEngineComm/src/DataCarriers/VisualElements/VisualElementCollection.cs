/*
 * Typed list of visual elements built on CollectionBase's InnerList. The indexer casts each item,
 * Add appends to the end, and Insert, visible only inside this assembly, places an element at a
 * given position.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	/// <summary>
	/// a collection of VisualElement
	/// </summary>
    [System.SerializableAttribute()]
	public class VisualElementCollection : System.Collections.CollectionBase
	{
        public VisualElement this[int idx]
        {
            [System.Diagnostics.DebuggerStepThrough] get { return (VisualElement)base.InnerList[idx]; }
            [System.Diagnostics.DebuggerStepThrough] set { base.InnerList[idx] = value; }
        }

		public void Add(VisualElement element)
		{
			base.InnerList.Add(element);
		}

	    internal void Insert(int index, VisualElement element)
	    {
            // Elements at and after the index move up by one. An index below 0 or greater than
            // Count throws ArgumentOutOfRangeException.
            base.InnerList.Insert(index, element);
	    }
	}
}
