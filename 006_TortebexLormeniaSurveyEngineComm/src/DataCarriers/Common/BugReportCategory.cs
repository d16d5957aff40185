/*
 * Labels each bug report with one of twelve categories, valued 0 to 11 in declaration order, so
 * inserting or reordering members changes their numeric values.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Contains available bug report categories.
	/// </summary>
	public enum BugReportCategory
	{
		UserFeedback,
			
		UnhandledException,
			
		FailsafeServiceAgent,
			
		FilesContainerDownload,
			
		ConsoleAdminAndInterviewersDownload,

		InterviewerSynchronization,

		ResponseDataUpdate,

		InvalidRespondentData,

		SurveyEngine,

		ApplicationBlockException,
		EmailsUpload,
		SurveyEngineUserCode
	}
}
