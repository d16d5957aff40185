/*
 * Warning kinds for unknown precodes, non-numeric or imprecise numbers, and truncation.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	internal enum WarningMessageType
	{
		UnknownPrecodeReturnNull,
		UnknownPrecodeUpdateSuccessful,
		NotNumericReturnNull,
		NumericPrecisionErrorReturnNull,
		Truncate,
	};
}
