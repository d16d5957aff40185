/*
 * Start 0, End 1, Normal 2, None 3; CallBlock, EndBlock and AnyOrNone alias the first three.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	public enum ProcedureBlockType
	{
		Start,

		End,

		Normal,

		None,

		CallBlock = Start,

		EndBlock = End,

		AnyOrNone = Normal,

		TriggeredCallBlock,

		GoToQuestion
	}
}
