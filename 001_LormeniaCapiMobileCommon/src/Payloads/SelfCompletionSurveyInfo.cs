/*
 * Settings for a self-completion survey: project, name, description, language and file folder. It
 * also holds the closed state, completion limits, the pause rule, an optional idle time in seconds
 * before discard, auto restart and the code needed to remove the survey.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class SelfCompletionSurveyInfo
	{
		public string ProjectCode { get; set; }
		public string SurveyName { get; set; }
		public int? RespondentId { get; set; }
		public string FileLibraryCrypticFolder { get; set; }
		public string SurveyDescription { get; set; }
		public bool IsClosed { get; set; }
		public bool AllowMultiCompletes { get; set; }
		public int? MaxCompletesCount { get; set; }
		public int LanguageId { get; set; }
		public bool DisallowPauseAndResume { get; set; }
		public int? DiscardSurveyIfNoActionTakenAfterSeconds { get; set; }
		public bool AutoRestartOnCompletedSurvey { get; set; }
		public string CodeRequiredToRemoveSurvey { get; set; }
	}
}
