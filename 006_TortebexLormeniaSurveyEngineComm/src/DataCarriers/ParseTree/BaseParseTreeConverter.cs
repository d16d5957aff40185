/*
 * Provides a do-nothing implementation of every IParseTreeConverter callback, so a converter can
 * override only the callbacks it needs. Each parse tree statement's Traverse calls one of these
 * hooks; conditionals and loops also call paired hooks around their child blocks.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	public abstract class BaseParseTreeConverter : IParseTreeConverter
	{
		#region IParseTreeConverter Members

		/// <summary>
		/// Block hooks come in a start and end pair, so an override can open and close its output
		/// around a block's statements.
		/// </summary>
		public virtual void StartBlockAction(Block block)
		{}

		public virtual void EndBlockAction(Block block)
		{}
        

		public virtual void QuestionAction(QuestionStmt qstmt)
		{}

		/// <summary>
		/// IfAction, ElseAction and EndifAction are called by a conditional statement in that
		/// order. ElseAction is skipped when the conditional has no false block.
		/// </summary>
		public virtual void IfAction(ConditionalStmt cnd)
		{}

		public virtual void ElseAction(ConditionalStmt cnd)
		{}

		public virtual void EndifAction(ConditionalStmt cnd)
		{}

		public virtual void LoopBeginAction(LoopStmt loop)
		{}

		public virtual void LoopEndAction(LoopStmt loop)
		{}

		public virtual void CallBlockAction(CallBlockStatement callBlockStatement)
		{}
	
		public virtual void ScriptAction(ScriptStmt script)
		{}

		public virtual void StopAction(StopStmt stop)
		{}

        public virtual void DirectiveAction(DirectiveStmt directive)
        {}

		public virtual void SectionAction(SectionStmt section)
		{}

		public virtual void SkipAction(SkipStatement skipStatement) 
		{}

		public virtual void EmailAction(EmailStmt email) 
		{}

		public virtual void TeleponeAction(TelephoneStatement telephoneStatement)
		{}
        
		public virtual void InfoAction(InfoStmt istmt)
		{}

		#endregion
	}
}
