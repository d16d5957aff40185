/*
 * Holds one piece of label text for a layout box: a LangObj text, a style name, a width and an
 * optional labelFor value, plus render-time settings for mask ID, image rendering and inline
 * style. Traverse makes the label a visitor target: it hands itself to the renderer's
 * LabelProcess.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

    [Serializable]
	public class Label : ILayoutBoxPart
	{
		public LangObj text;
		public string style;
		public int width;
		private string labelFor;

		/// <summary>
		/// NonSerialized covers only _maskId, so MaskId comes back null after a serialization round
		/// trip, while RenderAsImage and InlineStyle are kept.
		/// </summary>
		[NonSerialized]
		private string _maskId;
		private bool _RenderAsImage;
		private string inlinestyle;

		public Label (LangObj text, string style) 
			: this(text, style, 0) 
		{}

		public Label (LangObj text, string style, int width) 
			: this(text, style, width, null) 
		{}

		/// <summary>
		/// Through the shorter constructors, width defaults to 0 and labelFor to null.
		/// </summary>
		public Label (LangObj text, string style, int width, string labelFor) 
		{
			this.text = text;
			this.style = style;
			this.width = width;
			this.labelFor = labelFor;
		}

		public string LabelFor
		{
			get { return labelFor; }
			set { labelFor = value; }
		}

		public string MaskId
		{
			get { return _maskId; }
			set { _maskId = value; }
		}

		public virtual void Traverse (ILegacyLayoutRenderer v)
		{
			v.LabelProcess(this);
		}

		public bool RenderAsImage
		{
			get { return _RenderAsImage; }
			set { _RenderAsImage = value; }
		}

		public string InlineStyle
		{
			get { return inlinestyle; }
			set { inlinestyle = value; }
		}
	}
}
