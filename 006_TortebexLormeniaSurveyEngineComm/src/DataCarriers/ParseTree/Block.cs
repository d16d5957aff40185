/*
 * Holds an ordered list of parse-tree statements under a name and lets a converter walk them.
 * Traverse calls StartBlockAction, then each statement's own Traverse in list order, then
 * EndBlockAction, so a converter sees every block as a bracketed start and end pair with nested
 * blocks inside. Statements arrive through AddStatement or by replacing the whole collection.
 * ScratchBuf is a slot the converter may fill during traversal; the block itself never reads it.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	/// <summary>
	/// Defines a block of statements.
	/// </summary>
	/// <remarks>
	/// This class is the atom for building blocks and loops in an
	/// survey flow logic structure. 
	/// </remarks>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	public class Block : IConvertable
	{
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private bool isProcedureBlock;

        public bool IsProcedureBlock
        {
            get { return isProcedureBlock; }
            set { isProcedureBlock = value; }
        }

		private ArrayList loopQualifierList = new ArrayList();
        public ArrayList LoopQualifierList
        {
            get { return loopQualifierList; }
            // Copies the elements into a new ArrayList, so later changes to the caller's list do
            // not reach the block; a null value throws ArgumentNullException.
            set { loopQualifierList = new ArrayList(value); }
        }

		// Statements are inserted into the block by construction
        private BlockStatementCollection statements = new BlockStatementCollection();

		/// <summary>
		/// XmlSerializer only maps elements of the types listed here, so a statement of any other
		/// concrete type cannot be serialized through this property.
		/// </summary>
		[XmlArrayItem(typeof(ConditionalStmt))]
		[XmlArrayItem(typeof(DirectiveStmt))]
		[XmlArrayItem(typeof(InfoStmt))]
		[XmlArrayItem(typeof(LoopStmt))]
		[XmlArrayItem(typeof(QuestionStmt))]
		[XmlArrayItem(typeof(ScriptStmt))]
		[XmlArrayItem(typeof(StopStmt))]
		[XmlArrayItem(typeof(SkipToPageStatement))]
		[XmlArrayItem(typeof(SkipToEndStatement))]
		public BlockStatementCollection Statements
        {
            get { return statements; }
            // Replaces the list by reference, so statements added earlier through AddStatement are
            // dropped.
            set { statements = value; }
        }

		private object scratchBuf;

		object IConvertable.ScratchBuf
		{
			get
			{
				return scratchBuf;
			}
			set
			{
				scratchBuf = value;
			}
		}

        void IConvertable.Traverse(IParseTreeConverter converter)
		{
			converter.StartBlockAction(this);

			// Each statement is cast to IConvertable, so one that does not implement it throws
			// InvalidCastException and stops the walk before EndBlockAction.
			foreach (BlockStatement stmt in Statements)
			{
				((IConvertable)stmt).Traverse(converter);
			}

			converter.EndBlockAction(this);
		}

		public void AddStatement(BlockStatement stmt)
		{
			statements.Add(stmt);
		}
	}
}
