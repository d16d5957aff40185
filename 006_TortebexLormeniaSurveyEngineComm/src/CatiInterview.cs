/*
 * Plain field bag describing one telephone interview for a project respondent.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class CatiInterview
	{
		public string ProjectId;
		public int RespondentId;
		public string RespondentName;
		public string TelephoneNumber;
		public string Filters;
	}
}
