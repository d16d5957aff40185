/*
 * A single layout cell: an ordered ArrayList of ILayoutBoxPart items plus span, width, alignment,
 * background colour, style name and column and element types. Parts go in through the constructors
 * or through Add. Add also sets includesLabel when a Label arrives. Traverse renders the parts in
 * list order through an ILegacyLayoutRenderer and puts a ContentSeparator call between each pair
 * of neighbours.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	using System;
	using System.Collections;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

    [Serializable]
	public class LayoutBox
	{
		public int colspan = 1;
		public int rowspan = 1;
		/// <summary>
		/// No constructor writes width, so it stays -1 unless a caller sets the public field.
		/// </summary>
		public int width = -1;

		private string align;
		ArrayList parts = new ArrayList();
		private XlatStr styleName;
		private LayoutBoxColumnType columnType;
		private LayoutType elementType;
		private string bgcolor;
		public LormeniaConstants.WebMeasurementUnitType widthunit;
		public bool includesLabel = false;

		public string Align
		{
			// A null align reads as "left". BgColor below does the same with an empty string.
			get { return this.align == null ? "left" : this.align; }
		}

		public XlatStr StyleName { get { return this.styleName; } }
		public LayoutBoxColumnType ColumnType { get { return this.columnType; } set { this.columnType = value; } }
		public LayoutType ElementType { get { return this.elementType; } set { this.elementType = value; } }
		public string BgColor { get { return this.bgcolor == null ? "" : this.bgcolor; } }
		public ArrayList Parts { get { return this.parts; } }

		public LayoutBox ()
		{}

		public LayoutBox (string align, string backgroundColor, int colspan, int rowspan)
			: this(align, backgroundColor, colspan, rowspan, new ArrayList(), null, LayoutType.Normal)
		{}

		public LayoutBox (string align, string backgroundColor, int colspan, int rowspan, ArrayList parts, XlatStr styleName, LayoutType elementType)
		{
			init(align, backgroundColor, colspan, rowspan, parts, styleName, elementType);
		}

		/// <summary>
		/// Here colspan and rowspan pass the fields' own initial values, 1 and 1. parts is null, so
		/// the initial empty list stays.
		/// </summary>
		public LayoutBox (string align, string backgroundColor, XlatStr styleName, LayoutType elementType)
		{
			init(align, backgroundColor, colspan, rowspan, null, styleName, elementType);
		}

		public LayoutBox (string align)
		{
			init(align, null, 1, 1, null, null, LayoutType.Normal);
		}

		/// <summary>
		/// A non-null parts list is stored by reference, not copied, so later Add calls also change
		/// the caller's list.
		/// </summary>
		private void init(string align, string backgroundColor, int colspan, int rowspan, ArrayList parts, XlatStr styleName, LayoutType elementType)
		{
			this.align = align;
			this.bgcolor = backgroundColor;
			this.colspan = colspan;
			this.rowspan = rowspan;
			if (parts != null)
				this.parts = parts;
			this.styleName = styleName;
			this.elementType = elementType;
		}

		public void Add (ILayoutBoxPart r)
		{
			// Only Add sets includesLabel. Labels in a list passed to a constructor, or added
			// through Parts directly, leave it false.
			if (!this.includesLabel && (r is Label))
				this.includesLabel = true;

			this.parts.Add(r);
		}

		public virtual void Traverse (ILegacyLayoutRenderer v)
		{
			// Three parts give part, separator, part, separator, part; an empty list emits
			// nothing. Each item is cast to ILayoutBoxPart, so any other object in Parts throws
			// InvalidCastException.
			bool first = true;
			for (int i = 0, l = this.parts.Count; i < l; i++)
			{
				if (first) first = false; else v.ContentSeparator();
				((ILayoutBoxPart) this.parts[i]).Traverse(v);
			}
		}
	}
}
