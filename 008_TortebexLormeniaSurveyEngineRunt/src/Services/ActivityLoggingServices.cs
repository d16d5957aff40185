/*
 * Hands activity log entries to the thread pool so that callers return without waiting on the
 * logging service. Each public method copies its arguments into a read-only entry object and
 * queues it. A private handler then runs on a pool thread, resolves ILoggingService through the
 * locator and passes the entry's fields on. Entries are dropped when PDI is enabled and the
 * primary SQL connection is flagged as lost, and any failure in a handler is caught and traced
 * only.
 */
#region

using System;
using System.Diagnostics;
using System.Threading;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Services
{
    public static class ActivityLoggingServices
    {
        /// <summary>
        /// Takes the full set of user, company, count, description and custom values, and logs them
        /// in the background through the extended handler.
        /// </summary>
        public static void LogActivity(LormeniaConstants.ActivityType activityType, LormeniaConstants.ActivityApplication applicationType, 
            string projectId, string userName, int enduserId, int companyId, int outputCount, 
            string description, string custom1, string custom2, string custom3, int custom4)
        {
            // An entry is dropped only when both flags are set: if PDI is disabled, it is queued
            // even while the connection is flagged as lost.
            if (!LormeniaCfgSettings.PDIEnabled || !PrimarySqlConnectionChecker.LostConnection)
            {
                var logEntry = new ActivityLogEntryExtended(activityType, applicationType, projectId, userName, enduserId, companyId, outputCount,
                                                    description, custom1, custom2, custom3, custom4);

                // The entry becomes the work item's state, so the handler reads the values as they
                // were at call time, even if the caller has moved on.
                var result = ThreadPool.QueueUserWorkItem(LogActivityExtendedHandler, logEntry);
            }
        }

        /// <summary>
        /// Same gating and queuing as LogActivity, but it carries only the activity type,
        /// application and project.
        /// </summary>
        public static void LogAggregatedActivity(LormeniaConstants.ActivityType activityType, LormeniaConstants.ActivityApplication applicationType, string projectId)
        {
            if (!LormeniaCfgSettings.PDIEnabled || !PrimarySqlConnectionChecker.LostConnection)
            {
                var logEntry = new ActivityLogEntry(activityType, applicationType, projectId);

                var result = ThreadPool.QueueUserWorkItem(LogAggregatedActivityHandler, logEntry);
            }
        }

        private static void LogAggregatedActivityHandler(object state)
        {
            try
            {
                // A state of any other type casts to null, and the exception that follows is
                // caught below.
                var logEntry = state as ActivityLogEntry;

                var loggingService = Locator.GetService<ILoggingService>();
                loggingService.LogAggregatedActivity(
                    logEntry.ActivityType, logEntry.ApplicationType, logEntry.ProjectId);
            }
            catch (Exception exception)
            {
                // Exceptions are swallowed here because an unhandled exception on a thread-pool
                // thread would end the process. They are written out only when the exception trace
                // switch is verbose.
                if (TraceSwitches.ExceptionSwitch.TraceVerbose)
                    Trace.WriteLine(exception, "ActivityLoggingServices");
            }
        }

        private static void LogActivityExtendedHandler(object state)
        {
            try
            {
                // The extended type is needed here because the cast gives null for a plain
                // ActivityLogEntry.
                var logEntry = state as ActivityLogEntryExtended;

                var loggingService = Locator.GetService<ILoggingService>();
                loggingService.LogActivity(
                    logEntry.ActivityType, logEntry.ApplicationType, logEntry.ProjectId, logEntry.UserName,
                    logEntry.EnduserId,
                    logEntry.CompanyId, logEntry.OutputCount,
                    logEntry.Description, logEntry.Custom1, logEntry.Custom2, logEntry.Custom3, logEntry.Custom4);
            }
            catch (Exception exception)
            {
                if (TraceSwitches.ExceptionSwitch.TraceVerbose)
                    Trace.WriteLine(exception, "ActivityLoggingServices");
            }
        }

        /// <summary>
        /// Private setters keep an entry unchanged once it is built, so the pool thread gets the
        /// same values that the caller passed in.
        /// </summary>
        private class ActivityLogEntry
        {

            internal ActivityLogEntry(LormeniaConstants.ActivityType activityType, LormeniaConstants.ActivityApplication applicationType,
                                      string projectId)
            {
                ActivityType = activityType;
                ApplicationType = applicationType;
                ProjectId = projectId;
            }

            internal LormeniaConstants.ActivityType ActivityType { get; private set; }
            internal LormeniaConstants.ActivityApplication ApplicationType { get; private set; }
            internal string ProjectId { get; private set; }
        }

        /// <summary>
        /// Extends the base entry with the per-user and custom fields that only the LogActivity
        /// path sends.
        /// </summary>
        private  class ActivityLogEntryExtended : ActivityLogEntry
        {
            internal ActivityLogEntryExtended(LormeniaConstants.ActivityType activityType, LormeniaConstants.ActivityApplication applicationType,
                                      string projectId, string userName, int enduserId, int companyId, int outputCount,
                                          string description, string custom1, string custom2, string custom3, int custom4)
                : base(activityType, applicationType, projectId)
            {
                UserName = userName;
                EnduserId = enduserId;
                CompanyId = companyId;
                OutputCount = outputCount;
                Description = description;
                Custom1 = custom1;
                Custom2 = custom2;
                Custom3 = custom3;
                Custom4 = custom4;
            }

            internal string UserName { get; private set; }
            internal int EnduserId { get; private set; }
            internal int CompanyId { get; private set; }
            internal int OutputCount { get; private set; }
            internal string Description { get; private set; }
            internal string Custom1 { get; private set; }
            internal string Custom2 { get; private set; }
            internal string Custom3 { get; private set; }
            internal int Custom4 { get; private set; }
        }

    }
}
