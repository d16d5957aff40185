/*
 * Carries subject, recipients, body, an optional interviewer id and a user-code error flag.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class EmailMessage
	{
		public string Subject { get; set; }
	    public string Recipients { get; set; }
		public string Body { get; set; }
		public int? InterviewerId { get; set; }
		public bool IsUserCodeError { get; set; }
	}
}
