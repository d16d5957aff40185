/*
 * Base for input layouts, holding a two-dimensional content table stored as an ArrayList of row
 * ArrayLists and indexed as [row][col]. Row lists are created on demand when content is set.
 * Subclasses supply the rendering and the row order, and an ExternalLinkedList marks the layout as
 * expandable.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	[Serializable()]
	public abstract class InputLayout
	{ 
        /// <summary>
        /// Public, so subclasses index it directly; each entry is a row list or null.
        /// </summary>
        public ArrayList content = new ArrayList();
		public String questionType;
		private ExternalList externalLinkedList;
		private string _ImageHeight;
		private string _ImageWidth;
		private bool _UseAnswerImages;
		

        public abstract void Traverse(ILegacyLayoutRenderer v);

        public abstract DirEntCollection RowOrder { get; }

		/// <summary>
		/// A layout counts as expandable exactly when an ExternalLinkedList is set.
		/// </summary>
		public virtual bool IsExpandable
		{
			[DebuggerStepThrough]
			get { return externalLinkedList != null; }
		}
		/// <summary>
		/// Grows the outer list so index row exists and creates the row list if that slot is null.
		/// It then grows the row so index col exists and stores the box, replacing any earlier
		/// value. For example, SetContent(2, 3, box) on an empty table leaves box at [2][3].
		/// </summary>
		public LayoutBox SetContent(int row, int col, LayoutBox o)
        {

			ArrayListSupport.ExtendSize(content, row+1);
			ArrayList array = (ArrayList)content[row];
			if (array == null)
			{
                array = new ArrayList();
				content[row]=array;
			}
			ArrayListSupport.ExtendSize(array, col+1);
			array[col]=o;
			return o;
		}

		public bool UseAnswerImages 
        {
			[DebuggerStepThrough]
			get 
            {
				return _UseAnswerImages;
			}
			set
			{
				_UseAnswerImages = value;
			}
        }

		public string ImageWidth
        {
			[DebuggerStepThrough]
			get 
            { 
				return _ImageWidth;
			}
			set 
            {
				_ImageWidth = value;
			}
        }

        public string ImageHeight
        {
			[DebuggerStepThrough]
			get 
            { 
				return _ImageHeight;
			}
			set 
            {
				_ImageHeight = value;
			}
        }

		public ExternalList ExternalLinkedList
		{
			[DebuggerStepThrough]
			get 
			{
				return externalLinkedList;
			}
			set 
			{
				externalLinkedList = value;
			}
        }

		public LayoutBox GetContent(int row, int col)
		{
			return (LayoutBox) ((ArrayList)content[row]) [col];
		}

        public int GetRowCount() 
        {
            return content.Count;
        }

        /// <summary>
        /// Returns 0 for a row past the end of the table, and otherwise the length of that row's
        /// list.
        /// </summary>
        public int GetColumnCount(int row)
        {
            if (content.Count > row)
                return ((ArrayList)content[row]).Count;
            else
                return 0;
        }

        /// <summary>
        /// Stores an ExternalList in the same table and calls ExtendSize only when the outer or row
        /// list is too short.
        /// </summary>
        public ExternalList SetContent(int row, int col, ExternalList o)
		{
			if (content.Count <= row)
				ArrayListSupport.ExtendSize(content, row+1);
			ArrayList arr = (ArrayList)content[row];
			if (arr == null)
			{
				arr = new ArrayList();
				content[row] = arr;
			}

			if (arr.Count <= col)
				ArrayListSupport.ExtendSize(arr, col+1);
			arr[col]=o;
			return o;
		}
	}
}
