namespace Lormenia.SurveyEngine.Mobile.API
{
	/// <summary>
	/// One language of a survey, with its caption and whether it is the survey's default.
	/// </summary>
	public class LanguageInfo
	{
		public int LanguageId { get; set; }
		public string LanguageCaption { get; set; }
		public bool IsDefault { get; set; }
	}
}
