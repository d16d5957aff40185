namespace Lormenia.SurveyEngine.Mobile
{
	public enum RespondentStatus
	{
		Complete,
		Incomplete,
		Postponed,
		NotStarted,
		QuotaFull,
		Error,
		Screened,
		/// <summary>
		/// The values before this run from 0 to 6, so 7 has no name.
		/// </summary>
		Unknown = 8
	}
}
