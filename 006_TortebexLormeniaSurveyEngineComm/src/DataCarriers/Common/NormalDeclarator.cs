using System.Collections;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Declarator used for display and input vch.
	/// </summary>
	[Serializable]
	public class NormalDeclarator : Declarator
	{
		/// <summary>
		/// Label of the right hand side.
		/// </summary>
		private LangObj labelRightSide;

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="ident">Identifier.</param>
		public NormalDeclarator(string ident)
			: base(ident, null, null, null, 0, 0, 0, null, null)
		{
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ident">Id.</param>
        /// <param name="loopIdentifiers">Loop identified of the loop that this declarator belongs in. If null, we are not in a loop</param>
		/// <param name="domain">Domain.</param>
		/// <param name="label">Stem.</param>
		/// <param name="specs">Specifiers.</param>
		/// <param name="tableId">ID of table this declarator belongs to.</param>
		/// <param name="size">Size.</param>
		/// <param name="text">Text.</param>
		/// <param name="instruction">Instruction.</param>
		public NormalDeclarator(string ident, ArrayList loopIdentifiers, Domain domain, LangObj label, int specs,
                                  int tableId, int size, LangObj text, LangObj instruction)
            : base(ident, loopIdentifiers, domain, label, specs, tableId, size, text, instruction)
		{
		}

		/// <summary>
		/// Only this constructor sets the right-hand label; the others leave it null.
		/// </summary>
		public NormalDeclarator(string ident, ArrayList loopIdentifiers, Domain domain, LangObj label, LangObj labelRightSide, int specs, int tableId, int size, LangObj text, LangObj instruction)
			: base(ident, loopIdentifiers, domain, label, specs, tableId, size, text, instruction)
		{
            this.LabelRight = labelRightSide;
		}
		#endregion

		/// <summary>
		/// Gets/sets the label of the right hand side.
		/// </summary>
		public LangObj LabelRight
		{
			get { return labelRightSide; }
			set { this.labelRightSide = value; }
		}
	}
}
