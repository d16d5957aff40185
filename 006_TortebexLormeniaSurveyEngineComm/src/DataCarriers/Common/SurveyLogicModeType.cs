namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Contains constants of available logic modes.
	/// </summary>
	public enum SurveyLogicModeType
	{
		/// <summary>
		/// Condition based survey.
		/// </summary>
		ConditionBased,
		/// <summary>
		/// Value 1; ConditionBased is 0 and the default for an unset mode.
		/// </summary>
		SkipBased
	}
}
