/*
 * Email check results: Ok is 0, and the four aliases map onto NotAnsweredError 1 and
 * InvalidEmailError 2.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	public enum EmailOpenCheckFactStatus
	{
		Ok = 0,

		NotAnsweredError,

		InvalidEmailError,

		NoAnswer = NotAnsweredError,

		EmptyResponse = NotAnsweredError,

		InvalidOpenFormat = InvalidEmailError,

		Invalid = InvalidEmailError,
	}
}
