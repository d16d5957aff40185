/*
 * Date check results: Ok is 0, and the four aliases map onto NotAnsweredError 1 and
 * InvalidDateError 2.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	public enum DateFactStatus
	{
		Ok = 0,

		NotAnsweredError,

		InvalidDateError,

		NoAnswer = NotAnsweredError,

		EmptyResponse = NotAnsweredError,

		InvalidDate = InvalidDateError,

		Invalid = InvalidDateError,
	}
}
