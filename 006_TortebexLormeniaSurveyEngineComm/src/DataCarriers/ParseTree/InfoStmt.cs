/*
 * Carries an info (display-only) statement: its Info visual element, loop qualifiers and a
 * question mask id. It implements IVisualStmt by exposing Info as its VisualElement. Traverse
 * passes it to the converter's InfoAction.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[Serializable]
	public class InfoStmt : BlockStatement, IConvertable, IVisualStmt
	{
		#region Constructor

		/// <summary>
		/// Stores only testDB and uniqueIdentifier. The projectId argument is not kept.
		/// </summary>
		public InfoStmt(string projectId, bool testDB, string uniqueIdentifier)
		{
			testDb = testDB;
			this.uniqueIdentifier = uniqueIdentifier;
		}

		#endregion

		#region Properties

		public ArrayList LoopQualifierList
		{
			get{return loopQualifierList;}
			set{loopQualifierList = value;}
		}

		public string UniqueIdentifier
		{
			get{return uniqueIdentifier;}
		}

		public bool TestDb
		{
			get{return testDb;}
		}

        public Info Info
        {
            get { return info; }
            set { info = value; }
        }

        object IConvertable.ScratchBuf
		{
			get{return scratchBuf;}
			set{scratchBuf = value;}
		}

		void IConvertable.Traverse(IParseTreeConverter converter)
		{
			converter.InfoAction(this);
		}

		public int QuestionMaskId
		{
			get { return questionMaskId; }
			set { questionMaskId = value; }
		}

		public VisualElement VisualElement
		{
			get { return Info; }
		}

		#endregion

		#region Fields

        private ArrayList loopQualifierList;
		/// <summary>
		/// uniqueIdentifier and testDb are marked NonSerialized, so after deserialization they read
		/// as null and false.
		/// </summary>
		[NonSerialized]
		private string uniqueIdentifier;
		[NonSerialized]
		private bool testDb;
        private Info info;
	    private int questionMaskId;

		#endregion
	}
}
