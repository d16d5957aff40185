/*
 * Represents an if/else statement: an expression with its id, a true block and an optional false
 * block. Traverse walks both branches, wrapping them in the converter's if, else and endif hooks.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[System.Serializable]
	public class ConditionalStmt : BlockStatement, IConvertable
	{
		public ConditionalStmt()
		: base()
		{ }

        public bool PerformDelete
		{
			get{return performDelete;}
			set{performDelete = value;}
		}

		public Block FalseBlock
		{
			get{return falseBlock;}
			set{falseBlock = value;}
		}

		public Block TrueBlock
		{
			get{return trueBlock;}
			set{trueBlock = value;}
		}

		public string Expression
		{
			get{return expression;}
			set{expression = value;}
		}
 
        public int ExpressionId
        {
            get { return expressionId; }
            set { expressionId = value; }
        }
 
		object IConvertable.ScratchBuf
		{
			get{return scratchBuf;}
			set{scratchBuf = value;}
		}

		/// <summary>
		/// The hook order lets a converter emit properly nested output. The true block is always
		/// walked, while the else hook and false block are walked only when FalseBlock is set.
		/// </summary>
		void IConvertable.Traverse(IParseTreeConverter converter)
		{
			converter.IfAction(this);
			(TrueBlock as IConvertable).Traverse(converter);
			if (FalseBlock != null)
			{
				converter.ElseAction(this);
				(FalseBlock as IConvertable).Traverse(converter);
			}
			converter.EndifAction(this);
		}

		#region Instance fields

		private bool performDelete;
		private Block falseBlock;
		private Block trueBlock;
		private string expression;
        private int expressionId;
		
		#endregion

		
	}
}
