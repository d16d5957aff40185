namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Keys of the survey resources the navigation and progress bar read: button texts and the
	/// alternative texts of image buttons.
	/// </summary>
	internal static class ResourceNames
	{
		public const string ResWIBack = "WI_BACK";

		public const string ResWINext = "WI_NEXT";

		public const string ResWIOk = "WI_OK";

		public const string ResWIAltBack = "WI_ALT_BACK";

		public const string ResWIAltNext = "WI_ALT_NEXT";

		public const string ResWIAltOk = "WI_ALT_OK";

		public const string ResWISurveyProgress = "WI_SURVEY_PROGRESS";
	}
}
