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

		// The answer that is no well-formed number (ValidationManager.CheckNumeric lists it as invalid).
		Wellformed = NotNumericError,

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
