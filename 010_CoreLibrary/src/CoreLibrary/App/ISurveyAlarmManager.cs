/*
 * Types for scheduling local notifications and survey alarms: job kinds, result codes for a
 * schedule attempt, string function names, identifiers and user-data keys, day-of-week numbering,
 * and the manager contract. Every scheduling method returns a ScheduleSurveyAlarmResult. Its
 * outcomes are listed in ScheduleSurveyAlarmResultType, where Success is the last value, 8.
 */
using System;

namespace CoreLibrary.App
{
    public enum ScheduledJobType
    {
        // DO NOT reorder or change this order
        Unknown = 0,
        UploadAllRespondentData,
        UploadEventLog,
        /// <summary>
        /// RespondentDeletion is pinned to 4, while the two members before it take 1 and 2
        /// implicitly, so 3 is unused.
        /// </summary>
        RespondentDeletion = 4
    }

    public enum ScheduleSurveyAlarmResultType
    {
        /// <summary>
        /// Values 0 to 7 name why a schedule request was refused; only 8 means it succeeded.
        /// </summary>
        NotifcationBodyEmpty = 0,
        NotificationIdEmpty = 1,
        DateTimeExceedLimit = 2,
        InvalidMinute = 3,
        InvalidHour = 4,
        InvalidDayOfWeek = 5,
        InvalidDayOfMonth = 6,
        InvalidOperatingSystem =  7,
        Success = 8
    }
    
    public static class ScheduleSurveyAlarmFunctionName
    {
        public const string SetAppNotification = "SetAppNotification";
        public const string SetSurveyNotification = "SetSurveyNotification";
        public const string SetRepeatingSurveyNotification = "SetRepeatingSurveyNotification";
    }

    public static class NotificationIdentifiers
    {
        public const string DeepLink = "DeepLink";
        public const string SurveyReminder = "SurveyReminder";
        public const string SurveyAlarm = "SurveyAlarm";
    }

    public static class NotificationUserDataKeys
    {
        public const string NotificationSurveyAlarmId = "NotificationSurveyAlarmId";
        public const string NotificationId = "NotificationId";
        public const string NotificationBodyText = "NotificationBodyText";
    }

    public enum SurveyNotificationDaysOfWeek
    {
        /// <summary>
        /// Numbering starts with Sunday as 0 and runs to Saturday as 6.
        /// </summary>
        Sun = 0, Mon = 1, Tue = 2, Wed = 3, Thu = 4, Fri = 5, Sat = 6
    }

    public interface ISurveyAlarmManager
    {
        ScheduleSurveyAlarmResult ScheduleNotification(string notificationId, string body, DateTime startDateTime);
        ScheduleSurveyAlarmResult ScheduleSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, DateTime startDateTime);
        /// <summary>
        /// The three repeating overloads differ only in their tail: minute and hour alone, then a
        /// day-of-week string added, then a day of month added.
        /// </summary>
        ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour);
        ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, string dayOfWeek);
        ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, int dayOfMonth);

        /// <summary>
        /// Clearing works per survey entry, optionally narrowed to one notification id.
        /// </summary>
        void ClearSurveyAlarmNotificationBySurveyEntryId(int surveyEntryId);
        void ClearSurveyAlarmNotificationBySurveyEntryIdAndNotificationId(int surveyEntryId, string notificationId);
        DateTime? GetLastSurveyNotificationDate(int surveyEntryId);
        bool ShouldShowSurveyAlarmBasedOnInProgressSurvey(string notificationId);

        bool IsLaunchedBySurveyAlarmNotification();
        bool IsAppNotifcationsEnabled();    

        void OnNotificationTriggered(string notificationId);
        void OnNotificationAppLaunch();
    }
}
