/*
 * Visitor over finite-state-machine states and actions. StateBegin and StateEnd bracket a state,
 * and each action class has its own callback: jumps, start, stop and exit, storing, loops,
 * transfers, conditions, call blocks and procedure returns, scripts, email, and validation checks
 * such as exclusivity, numeric, date, required, range, size, rank, max-diff and XSS. An
 * implementer must provide every member, so adding a method here affects each converter.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	public interface IStateMachineConverter
	{
		void StateBegin(FSM_State state);

		void StateEnd(FSM_State state);

		void DisplayAction(FSM_Display action);

		void ErrJmpAction(FSM_ErrJmp action);

		void JmpAction(FSM_Jmp action);

		void SkipAction(FSM_SkipAction action);

		void SectionJmpAction(FSM_SJmp action);

		void StartAction(FSM_Start action);

		void StopAction(FSM_Stop action);

		void ExitAction(FSM_Exit action);

		void StatusAction(FSM_Status action);

		void StoreAction(FSM_Store action);

		void CClrAction(FSM_CClr action);

		void ClearLoopStatementsAction(FSM_ClearLoopStatements action);

		void LoopAction(FSM_Loop action);

		void PnXferAction(FSM_PnXfer action);

		void PnPushAction(FSM_PnPush action);

		void BgXferAction(FSM_BgXfer action);

		void ConditionAction(FSM_Cnd action);

		void PreProcAction(FSM_PreProc action);

		void CallBlockAction(FSM_CallBlock action);

		void ProcedureReturn(FSM_ProcRet action);

		void ScriptAction(FSM_Script action);

		void ValidationScriptAction(FSM_VScript action);

		void EmailAction(FSM_Email action);

		void CheckExclusivityAction(FSM_CExcl action);

		void CheckNumericAction(FSM_CNum action);

		void CheckStrongPasswordAction(FSM_CStrongPassword action);

		void CheckDateAction(FSM_Date action);

		void CheckEmailOpenAction(FSM_EmailOpenCheck action);

		void CheckRequiredAction(FSM_CReq action);

		void CheckRankAction(FSM_CRank action);

		void CheckRangeAction(FSM_CRg action);

		void CheckSizeAction(FSM_CSize action);

		void CheckOtherSpecifyAction(FSM_CSpec action);

		/// <summary>
		/// These two validation callbacks take FSMControl types, which lack the FSM_ prefix that
		/// the other action parameters use.
		/// </summary>
		void CheckMultiItemsSelectedAction(FSMControlMultiItemsSelected action);

		void CheckMultiSumAction(FSMControlMultiSum action);

		/// <summary>
		/// Receives an action typed only as FSM_Action, for which no more specific callback is
		/// declared here.
		/// </summary>
		void UnknownAction(FSM_Action action);

		void CheckXssSafeAction(FSM_CheckXssSafe action);

		void DirectiveAction(FSM_Directive action);

		void CheckMaxDiffAction(FSM_CheckMaxDiff fsmCheckMaxDiff);
	}
}
