/*
 * Settable property bag describing an internal redirect; RespondentId is nullable, so it can be
 * absent.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public class InternalRedirectInfo
	{
		public string Sid { get; set; }
		public int? RespondentId { get; set; }
		public string GoTo { get; set; }
		public string GoToCallBlock { get; set; }
		public string UserParameters { get; set; }

		public bool IsLoginPageRedirect { get; set; }
	}
}
