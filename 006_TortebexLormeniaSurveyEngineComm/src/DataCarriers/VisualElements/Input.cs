/*
 * Abstract base for input controls placed in a layout box; it holds a declarator, an id, an
 * optional style and a disabled flag, and subclasses supply Traverse.
 */
using System;
using System.Diagnostics;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	[Serializable()]
	public abstract class Input : ILayoutBoxPart
	{
		/// <summary>
		/// Set to false by the constructor and never changed in this class, because Disabled has no
		/// setter.
		/// </summary>
		bool disabled;
		private Declarator decl;
		private string id;
		/// <summary>
		/// Starts as null until the Style setter assigns it.
		/// </summary>
		private string style;

		public abstract void Traverse(ILegacyLayoutRenderer v);

		protected Input(Declarator decl, string id)
		{
			this.decl = decl;
			this.id = id;
			this.disabled=false;
		}

		public bool Disabled 
		{ 
			[DebuggerStepThrough]
			get
			{
				return this.disabled;
			} 
		}

		public Declarator Decl 
		{ 
			[DebuggerStepThrough]
			get
			{
				return this.decl;
			} 
		}

		public string Id 
		{ 
			[DebuggerStepThrough]
			get
			{
				return this.id;
			} 
		}

		public string Style 
		{ 
			[DebuggerStepThrough]
			get
			{
				return this.style;
			} 
			set
			{
				this.style = value;
			} 
		}
	}
}
