using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Summary description for ExpandableDeclarator.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("ExpandableDeclarator for {_loopId}")]
	public class ExpandableDeclarator : Declarator
	{
		/// <summary>
		/// Null when built by the single-loop-name constructor path with a null ident is not the
		/// case; it always holds the given loop name.
		/// </summary>
		private readonly string _loopId;
		private VarCol _loopvc;
		private int _maskId;

		#region Constructors

        /// <summary>
        /// Constructor to initialize the declarator. This can be used for QB import functionality.
        /// </summary>
        /// <param name="ident">Declarator identifier.</param>
        /// <param name="loopIdentifiers">Loop identifier.</param>
        /// <param name="domain">Domain object (contains the scales).</param>
        /// <param name="label">Label object of the declarator.</param>
        /// <param name="specs">Specifiers passed as an integer.</param>
        /// <param name="tableId">ID of the table to which this declarator belongs.</param>
        /// <param name="size">Size of report column.</param>
        /// <param name="text">Text object of the declarator.</param>
        /// <param name="instruction">Instruction object of the declarator.</param>
        /// <param name="loopId">Name of question being looped on.</param>
        public ExpandableDeclarator(string ident, ArrayList loopIdentifiers, Domain domain, LangObj label, int specs, int tableId, int size, LangObj text, LangObj instruction, string loopId)
            : base(ident, loopIdentifiers, domain, label, specs, tableId, size, text, instruction)
        {
            // Only this constructor keeps the caller's specs; the loop-name constructors force 64.
            this._loopId = loopId;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="loopName">loop name.</param>
        public ExpandableDeclarator(string loopName)
            : this(null, loopName, 0, null)
        {
        }

		/// <summary>
		/// Constructor. 
		/// </summary>
        /// <param name="ident">Declarator identifier.</param>
		/// <param name="loopName">Name of the external loop.</param>
		/// <param name="tableid">Table identifier.</param>
		/// <param name="loopIdentifiers">Loop identifiers.</param>
        public ExpandableDeclarator(string ident, string loopName, int tableid, ArrayList loopIdentifiers)
			: base(ident, loopIdentifiers, null, null, 0, tableid, 0, null, null)
		{
            _loopId = loopName;
			// Specifiers is fixed at 64 for declarators built from a loop name.
			base.Specifiers = 64;
		}
		#endregion

		#region Properties
		/// <summary>
		/// gets the loop name
		/// </summary>
		public string LoopName
		{
			get { return this._loopId; }
		}

		/// <summary>
		/// gets the loop
		/// </summary>
		private VarCol LoopVC
		{
			get { return this._loopvc; }
			set { this._loopvc = value; }
		}

		/// <summary>
		/// gets/sets the MaskId
		/// </summary>
		public int MaskId
		{
			get { return _maskId; }
			set { _maskId = value; }
		}
		#endregion
	}
}
