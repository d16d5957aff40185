using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Declarator class for mapped declarators.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{ident}, Loop = {_loopref}")]
	public class MappedDeclarator : NormalDeclarator
	{
		/// <summary>
		/// Both fields stay null unless the constructor taking a target field and loop reference is
		/// used.
		/// </summary>
		private readonly string _targetDBfield;
		private readonly string _loopref;

		#region Constructors
        /// <summary>
        /// Constructor to initialize the declarator. This can be used for QB import functionality.
        /// </summary>
        /// <param name="ident">Declarator identifier.</param>
        /// <param name="loopIdentifiers">Loop identifiers.</param>
        /// <param name="domain">Domain object (contains the scales).</param>
        /// <param name="label">Label object of the declarator.</param>
        /// <param name="labelRightSide">Label of the right hand side in a single/multi mapping</param>
        /// <param name="specs">Specifiers passed as an integer.</param>
        /// <param name="tableId">ID of the table to which this declarator belongs.</param>
        /// <param name="size">Size of report column.</param>
        /// <param name="text">Text object of the declarator.</param>
        /// <param name="instruction">Instruction object of the declarator.</param>
        public MappedDeclarator(string ident, ArrayList loopIdentifiers, Domain domain, LangObj label, LangObj labelRightSide, int specs, int tableId, int size, LangObj text, LangObj instruction)
            : base(ident, loopIdentifiers, domain, label, labelRightSide, specs, tableId, size, text, instruction)
        {
        }

        /// <summary>
        /// Constructor to initialize the declarator. This can be used for QB import functionality.
        /// </summary>
        /// <param name="ident">Declarator identifier.</param>
        /// <param name="loopIdentifiers">Loop identifiers.</param>
        /// <param name="domain">Domain object (contains the scales).</param>
        /// <param name="label">Label object of the declarator.</param>
        /// <param name="specs">Specifiers passed as an integer.</param>
        /// <param name="tableId">ID of the table to which this declarator belongs.</param>
        /// <param name="size">Size of report column.</param>
        /// <param name="text">Text object of the declarator.</param>
        /// <param name="instruction">Instruction object of the declarator.</param>
		public MappedDeclarator(string ident, ArrayList loopIdentifiers, Domain domain, LangObj label, int specs, int tableId, int size, LangObj text, LangObj instruction)
            :this(ident, loopIdentifiers, domain, label, null, specs, tableId, size, text, instruction)
        {
        }

		///<summary>
		///Create a new declarator instance with the named properties. This constructor is typically used by QB remotely.
		///</summary>
        ///<param name="targetDBfield">Targeted database field.</param>
        ///<param name="LoopRef">Internal loop identifier.</param>
        ///<param name="ident">Declarator identifier.</param>
        /// <param name="loopIdentifiers">Loop identifiers.</param>
        /// <param name="domain">Domain object (contains the scales).</param>
        /// <param name="label">Label object of the declarator.</param>
        /// <param name="specs">Specifiers passed as an integer.</param>
        /// <param name="tableId">ID of the table to which this declarator belongs.</param>
        /// <param name="size">Size of report column.</param>
        /// <param name="text">Text object of the declarator.</param>
        /// <param name="instruction">Instruction object of the declarator.</param>
		public MappedDeclarator(string targetDBfield, string LoopRef, string ident, ArrayList loopIdentifiers, Domain domain, LangObj label, int specs, int tableId, int size, LangObj text, LangObj instruction)
			: this(ident, loopIdentifiers, domain, label, specs, tableId, size, text, instruction)
		{
			// Assigned after the chained constructors run, so base construction cannot see these
			// values.
			_targetDBfield   = targetDBfield;
			_loopref       = LoopRef;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Gets the loop reference which identifies the question being sourced by the mapping.
		/// </summary>
		public string LoopRef
		{ 
			get { return this._loopref; }
		}

		/// <summary>
		/// Gets the target database field which the declarator is mapped to.
		/// </summary>
		public string TargetDBField
		{ 
			get{ return this._targetDBfield; }
		}
		#endregion

	}
}
