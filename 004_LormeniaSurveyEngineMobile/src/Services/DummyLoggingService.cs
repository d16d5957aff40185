/*
 * Discards activity, aggregated-activity and script-error log calls, and reports aggregated
 * logging for interviews as disabled. Nothing is written or kept.
 */
using Tortebex.Lormenia.Authoring.SurveyScripting;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyLoggingService: ILoggingService
    {
        public void LogActivity(ActivityType activityType, ActivityApplication applicationType, string projectId)
        {
        }

        public void LogActivity(ActivityType activityType, ActivityApplication applicationType, string projectId, string userName, int enduserId, int companyId, int outputCount, string description, string custom1, string custom2, string custom3, int custom4)
        {
        }

        public void LogAggregatedActivity(ActivityType activityType, ActivityApplication applicationType, string projectId)
        {
        }

        /// <summary>
        /// Returns true, meaning disabled, which matches LogAggregatedActivity doing nothing.
        /// </summary>
        public bool IsAggregatedLoggingForInterviewDisabled()
        {
            return true;
        }

        /// <summary>
        /// The ScriptError is dropped unread, so a null value passes without error.
        /// </summary>
        public void LogScriptError(string projectId, bool isTest, int respondentId, int respondentLanguage, ScriptError scriptError)
        {
        }
    }
}
