/*
 * Represents a loop over a declared variable's domain, holding its body block, direction, mask and
 * table ids, and progress-bar figures. Traverse wraps the body walk in the converter's loop begin
 * and end hooks. Dir may be resolved through the domain's external list. ToString reads the loop's
 * current state from the active runtime context.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[Serializable]
	public class LoopStmt : BlockStatement, IConvertable
	{
		#region Constructor

		/// <summary>
		/// progressBarWeight can be set only here, since its field is readonly.
		/// </summary>
		public LoopStmt(string projectId, bool testDb, string uniqueIdentifier, int progressBarWeight)
		{
			this.projectId = projectId;
			this.testDb = testDb;
			this.uniqueIdentifier = uniqueIdentifier;
			this.progressBarWeight = progressBarWeight;
		}

		#endregion
        
		#region Properties

    	public int ProgressBarWeight
        {
			get{return progressBarWeight;}
		}

        public double RelativeProgressFraction
        {
			get{return relativeProgressFraction;}
			set{relativeProgressFraction = value;}
		}

        public int NumberOfQuestionsInLoop
        {
			get{return numberOfQuestionsInLoop;}
			set{numberOfQuestionsInLoop = value;}
		}

        public bool NoChildren
        {
        	get{return noChildren;}
        	set{noChildren = value;}
        }

		public string ProjectId
		{
			get{return projectId;}
		}

		public string UniqueIdentifier
		{
			get{return uniqueIdentifier;}
		}

		public bool TestDb
		{
			get{return testDb;}
		}

		/// <summary>
		/// When the declarator's domain has an external list, the getter returns the Dir that list
		/// gives for the stored dir's MaskId and Order. Otherwise it returns the stored dir. The
		/// setter always stores the raw value.
		/// </summary>
		public Dir Dir
		{
			get
			{
				if (decl.Domain.ExternalList != null)
					return decl.Domain.ExternalList.GetDir(dir.MaskId, dir.Order);
				else
					return dir;
			}
			set{dir = value;}
		}

		public NormalDeclarator Decl
		{
			get{return decl;}
			set{decl = value;}
		}

		public string LoopId
		{
			get{return loopId;}
			set{loopId = value;}
		}

		public string PrecodeMask
		{
			get{return precodeMask;}
			set{precodeMask = value;}
		}

		public int MaskId
		{
			get{return maskId;}
			set{maskId = value;}
		}

		public Block Block
		{
			get{return block;}
			set{block = value;}
		}

		object IConvertable.ScratchBuf
		{
			get{return scratchBuf;}
			set{scratchBuf = value;}
		}

		public int [] TableIdList
		{
			get{return tableIdList;}
			set{tableIdList = value;}
		}

		public int LoopStateTableId
		{
			get{return loopStateTableId;}
			set{loopStateTableId = value;}
		}

		public bool IsResolved
		{
            get { return isResolved; }
            set { isResolved = value; }
		}

        /// <summary>
        /// Tests the AUTOINCREMENT bit in the declarator's specifiers.
        /// </summary>
        public bool IsAutoIncrement
        {
            get { return (Decl.Specifiers & DeclSpecifiers.AUTOINCREMENT) != 0; }
        }


		/// <summary>
		/// Formats the loop as ident, state, and then the calculated state when it has a value. For
		/// example, "Q1,2" or "Q1,2,5". A missing state is shown as 0. Requires a current runtime
		/// context.
		/// </summary>
		public override string ToString()
		{
            IRuntimeContext currentContext = RuntimeContextProvider.CurrentContext;

            int? calcState = currentContext.GetCalcLoopStmtState(this);
            int? state = currentContext.GetLoopStmtState(this) ?? 0;

            return Decl.Ident + "," + state + ((!calcState.HasValue) ? "" : "," + calcState);
		}

		#endregion

		#region IConvertable Members

		/// <summary>
		/// Calls LoopBeginAction, walks the body block, then calls LoopEndAction.
		/// </summary>
		void IConvertable.Traverse(IParseTreeConverter converter)
		{
			converter.LoopBeginAction(this);
			(this.Block as IConvertable).Traverse(converter);
			converter.LoopEndAction(this);
		}

		#endregion
        
		#region instance fields

		private Dir dir;
		private NormalDeclarator decl;
		private string projectId;
        private string uniqueIdentifier;
        private int loopStateTableId;
        private bool noChildren;
        private readonly int progressBarWeight;
        private double relativeProgressFraction;
        private int numberOfQuestionsInLoop;
        private bool testDb;
        private string loopId;
        private string precodeMask;
        private int maskId;
        /// <summary>
        /// block is NonSerialized, so after deserialization Block is null until it is assigned
        /// again. It must be set before Traverse is called.
        /// </summary>
        [NonSerialized]
        private Block block;
        private int[] tableIdList;
        private bool isResolved;

	    #endregion
    }
}
