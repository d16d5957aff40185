namespace Lormenia.SurveyEngine.Mobile
{
	/// <summary>
	/// The respondent and response of the running interview, taken from the first engine run.
	/// </summary>
	public class CurrentRespondentInfo
	{
		public int RespondentId { get; set; }
		public int? ResponseId { get; set; }
		public string RespondentSid { get; set; }
	}
}
