/*
 * Visitor for parse-tree statements and the type that IConvertable.Traverse accepts, with one
 * callback per statement kind. Blocks, conditionals and loops get separate start and end
 * callbacks, and conditionals also get an Else callback between them.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	public interface IParseTreeConverter
	{
		void StartBlockAction(Block block);

		void EndBlockAction(Block block);

		void InfoAction(InfoStmt istmt);

		void QuestionAction(QuestionStmt qstmt);

		void IfAction(ConditionalStmt cnd);

		void ElseAction(ConditionalStmt cnd);

		void EndifAction(ConditionalStmt cnd);

		void CallBlockAction(CallBlockStatement callBlockStatement);

		void LoopBeginAction(LoopStmt loop);

		void LoopEndAction(LoopStmt loop);

		void ScriptAction(ScriptStmt script);

		void StopAction(StopStmt stop);

		void DirectiveAction(DirectiveStmt directive);

		void SectionAction(SectionStmt section);

		void SkipAction(SkipStatement skipStatement);

		void EmailAction(EmailStmt email);

		void TeleponeAction(TelephoneStatement telephoneStatement);
	}
}
