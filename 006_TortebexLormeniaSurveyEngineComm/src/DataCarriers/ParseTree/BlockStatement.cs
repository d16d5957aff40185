using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	/// <summary>
	/// Base for every parse-tree statement: a node type, a list of reference strings and a position
	/// that orders processing among statements. The collection type adds a lookup that finds a
	/// question statement by its question id.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public abstract class BlockStatement
	{
		[System.NonSerialized]
		protected object scratchBuf;

		private QuestionnaireNodeType nodeType;
		public QuestionnaireNodeType NodeType
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return nodeType; }
			set { nodeType = value; }
		}

		/// <summary>
		/// Appends in the given order and keeps duplicates; a null array throws
		/// ArgumentNullException from AddRange.
		/// </summary>
		public void AddReferences(string[] refs)
		{
			References.AddRange(refs);
		}

		[System.NonSerialized]
		protected ArrayList references = new ArrayList();
		public ArrayList References
		{
			get { return references; }
		}

		/// <summary>
		/// Specifies an order this statement should be processed in relation to other statements.
		/// </summary>
		public int QuestionnaireTreePosition { get; set; }
	}

	public class BlockStatementCollection : System.Collections.Generic.List<BlockStatement> 
	{
		/// <summary>
		/// Only QuestionStmt entries are compared, with case-sensitive string equality. For
		/// [InfoStmt, QuestionStmt with Id "Q1"], "Q1" gives true and "q1" gives false. ForEach
		/// cannot stop early, so the flag skips the comparison once a match is found.
		/// </summary>
		public bool Contains(string ID)
		{
			bool bFound = false;
			ForEach(delegate(BlockStatement stmt)
					   		{
					   			if (!bFound && stmt is QuestionStmt)
					   			{
					   				if (((QuestionStmt)stmt).Question.Id == ID)
					   				{
					   					bFound = true;
					   				};
					   			};
					   		});
			return bFound;
		}
	}
}
