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
		/// The respondent has been sent to the server.
		/// </summary>
		Uploaded = 7,
		Unknown = 8
	}
}
