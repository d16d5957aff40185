namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Ok is explicitly 0, so an unset status counts as success.
	/// </summary>
	public enum NumFactStatus
	{
		Ok = 0,
		
		NotAnsweredError,

		NotNumericError,

		PrecisionError,

		ScaleError,

		Wellformed = Ok,

		NoAnswer = NotAnsweredError,

		EmptyResponse = NotAnsweredError,

		InvalidNumber = NotNumericError,

		NaN = NotNumericError,

		TooBigInteger = PrecisionError,

		TooManyDigits = PrecisionError,

		TooBigDecimal = ScaleError,

		TooManyDecimals = ScaleError,
	}
}
