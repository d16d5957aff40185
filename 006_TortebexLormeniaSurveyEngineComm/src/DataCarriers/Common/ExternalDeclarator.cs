using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Declarator class for external custom loops.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("ExternalDeclarator for {_loopId}")]
	public class ExternalDeclarator : NormalDeclarator
	{
		/// <summary>
		/// Set only by the loop-name constructor; the other constructor leaves it null.
		/// </summary>
		private readonly string _loopId;
		private readonly int _cnttableid;
		private ExternalList _extlist;

		#region Constructors

		/// <summary>
		/// Constructor to initialize the declarator. This can be used for QB import functionality.
		/// </summary>
		/// <param name="ident">Declarator identifier.</param>
		public ExternalDeclarator(string ident, ArrayList loopIdentifiers, Domain domain, LangObj label, int specs,
		                          int tableId, int size, LangObj text, LangObj instruction)
			: base(ident, loopIdentifiers, domain, label, specs, tableId, size, text, instruction)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="loopName">Name of the external loop.</param>
		/// <param name="ContentTblId">ID of the content table.</param>
		/// <param name="loopIdentifiers">Loop identifiers.</param>
		/// <param name="tableId">ID of the table to which this declarator belongs.</param>
		public ExternalDeclarator(string loopName, int ContentTblId, ArrayList loopIdentifiers, int tableId)
			: base(loopName, loopIdentifiers, null, null, 0, tableId, 0, null, null)
		{
			// Specifiers is overwritten with 64, which discards anything the base constructor set.
			this._loopId = loopName;
            base.Specifiers = DeclSpecifiers.EXTERNAL;
			this._cnttableid = ContentTblId;
		}

		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets the ExternalList.
		/// </summary>
		public ExternalList ExtList
		{
			get { return _extlist; }
			set { _extlist = value; }
		}

		/// <summary>
		/// Gets the LoopName associated with this declarator.
		/// </summary>
		public string LoopName
		{ 
			get { return _loopId;}
		}

		/// <summary>
		/// Gets the ContentTableId associated with this declarator.
		/// </summary>
		public int ContentTableId
		{ 
			get { return _cnttableid;}
		}
		#endregion
	}
}
