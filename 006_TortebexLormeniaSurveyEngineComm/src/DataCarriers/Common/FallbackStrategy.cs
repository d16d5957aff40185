namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Fallback strategy, which is used when user falls to the fallback variant of the question during page processing.
	/// </summary>
	public enum FallbackStrategy
	{
		/// <summary>
		/// Display renderer for the 'fallback' question type.
		/// </summary>
		RenderNormalQuestion,

		/// <summary>
		/// Failure. Finish page processing/test with the error message on the common login page.
		/// </summary>
		Fail
	}

	/// <summary>
	/// How to store invalid or missing numeric data.
	/// One of the configurable scenarios when numeric data are not entered by the respondent.
	/// </summary>
	public enum HandlingOfInvalidNumericData
	{
		/// <summary>
		/// Abort the interview immediately.
		/// </summary>
		Abort,
        
		/// <summary>
		/// Response value of the question will not be saved to the database, 
		/// but script will be executed. After that interview will proceed to the next page.
		/// </summary>
		ContinueWithoutStoring,

		Normal = Abort,

		InvalidNumericDataReturnsNull = ContinueWithoutStoring
	}

	/// <summary>
	/// How to store texts when imported interview is longer than survey could accept in a normal mode, 
	/// see also <seealso cref="Lormenia.SurveyEngine.Common.DataCarriers.Common.SurveyFeatures.MaxLengthConfiguration"/>
	/// When the length overflow is detected please pay attention to the following details:
	/// 1) The check is performed periodically while text is typed in. With the default settings this might happen on every 50-th keystroke.
	/// 2) Open-end texts are truncated before each occurence of zero character (\0).
	/// </summary>
	public enum HandlingOfOversizedTexts
	{
		/// <summary>
		/// Truncate open-end texts to the maximum allowed size and continue processing.
		/// </summary> 
		ContinueAndTruncate,

		/// <summary>
		/// Abort the interview immediately.
		/// </summary> 
		Abort,

		Truncate = ContinueAndTruncate,

		RaiseRuntimeError = Abort
	}

	/// <summary>
	/// How to store numeric or choice-type questions which contain not predefined values (undefined precode) during interview import.
	/// </summary>
	public enum HandlingOfUndefinedPrecodes
	{
		/// <summary>
		/// Store none of values without any notification.
		/// </summary>
		ContinueWithoutStoring,
        
		/// <summary>
		/// Store none of values if at least one undefined value is present in the imported data, otherwise store data without notification.
		/// </summary>
		ContinueAndStoreIfPossibleOrAbort,

		/// <summary>
		/// Abort the interview immediately.
		/// </summary>
		Abort,

		ReturnNull = ContinueWithoutStoring,

		AssumeUndefined = ContinueAndStoreIfPossibleOrAbort,

		RaiseRuntimeError = Abort
	}
}
