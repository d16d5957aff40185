/*
 * Offers activity logging at two levels of detail, an aggregated variant, and a check for whether
 * aggregated logging is disabled for interviews. It also logs script errors per respondent and
 * language.
 */
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	/// <summary>
	/// Service for logging survey engine activity
	/// </summary>
	public interface ILoggingService
	{
		void LogActivity(LormeniaConstants.ActivityType activityType, LormeniaConstants.ActivityApplication applicationType, string projectId);
    /// <summary>
    /// The long overload adds user, end-user id, company, output count and description, plus four
    /// custom fields: three strings and one int.
    /// </summary>
    void LogActivity(LormeniaConstants.ActivityType activityType, LormeniaConstants.ActivityApplication applicationType, string projectId, string userName, int enduserId, int companyId, int outputCount, string description, string custom1, string custom2, string custom3, int custom4);
	  void LogAggregatedActivity(LormeniaConstants.ActivityType activityType, LormeniaConstants.ActivityApplication applicationType, string projectId);
		bool IsAggregatedLoggingForInterviewDisabled();
    void LogScriptError(string projectId, bool isTest, int respondentId, int respondentLanguage, ScriptError scriptError);
	}
}
