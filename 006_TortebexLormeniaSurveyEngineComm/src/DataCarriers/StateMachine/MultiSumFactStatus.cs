/*
 * Multi-sum check results: Ok 0, EqualError 1, MinMaxError 2, MinError 3, MaxError 4. Each
 * remaining name aliases one of these.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	public enum MultiSumFactStatus
	{
		Ok = 0,

		EqualError,

		MinMaxError,

		MinError,

		MaxError,

		Correct = Ok,

		Equal = EqualError,

		MustEqual = EqualError,

		Between = MinMaxError,

		MustBeBetween = MinMaxError,

		More = MinError,

		MustBeAtLeast = MinError,

		Less = MaxError,

		MustBeAtMost = MaxError,
	}
}
