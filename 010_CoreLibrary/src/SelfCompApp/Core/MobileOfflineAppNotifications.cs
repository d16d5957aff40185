/*
 * Passes survey script notification requests to the app's alarm manager for one survey entry on
 * one server, both fixed at construction. Each call fetches ISurveyAlarmManager from
 * SelfCompMobile. Scheduling calls check the returned result, and anything but Success is turned
 * into a readable message, logged and raised through OnShowErrorDialog. The UI subscribes to the
 * two public handlers to show dialogs.
 */
namespace SelfCompApp.Core
{
    using CoreLibrary.App.Logging;
    using CoreLibrary.App;
    using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

    using System;

    public class MobileOfflineAppNotifications : IOfflineAppNotifications
    {
        /// <summary>
        /// Every cancel, lookup and survey schedule call is keyed by this entry id.
        /// </summary>
        private int _currentSurveyEntryId;
        private int _currentServerInfoId;

        public class OfflineAppNotificationsErrorArgs : EventArgs
        {
            public string ErrorMessage { get; set; }
        }

        /// <summary>
        /// Both handlers are public fields rather than events, and both are raised with a null
        /// sender.
        /// </summary>
        public EventHandler OnShowAppNotificationSettingsDialog;
        public EventHandler<OfflineAppNotificationsErrorArgs> OnShowErrorDialog;

        public MobileOfflineAppNotifications(int serverInfoId, int surveyEntryId)
        {
            _currentServerInfoId = serverInfoId;
            _currentSurveyEntryId = surveyEntryId;
        }

        /// <summary>
        /// Clears only the named reminder of this survey entry.
        /// </summary>
        public void CancelSurveyNotification(string projectId, string reminderName)
        {
            SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                          .ClearSurveyAlarmNotificationBySurveyEntryIdAndNotificationId(_currentSurveyEntryId,
                                                                                        reminderName);
        }

        /// <summary>
        /// Clears every reminder scheduled for this survey entry.
        /// </summary>
        public void CancelSurveyNotifications(string projectId)
        {
            SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                          .ClearSurveyAlarmNotificationBySurveyEntryId(_currentSurveyEntryId);
        }

        /// <summary>
        /// The nullable return passes on whatever the alarm manager reports for this entry.
        /// </summary>
        public DateTime? GetLastSurveyNotificationDate(string projectId)
        {
            return SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                                 .GetLastSurveyNotificationDate(_currentSurveyEntryId);
        }

        public bool IsAppNotificationEnabled()
        {
            return SelfCompMobile.Instance.GetService<ISurveyAlarmManager>().IsAppNotifcationsEnabled();
        }

        /// <summary>
        /// Unlike SetSurveyNotification, this passes no server, project or entry id, only the
        /// reminder name, the label and the time converted to local time.
        /// </summary>
        public void SetAppNotification(string reminderName, string displayLabel, DateTime dateTime)
        {
            // ToLocalTime treats an Unspecified-kind value as UTC and leaves a Local-kind value
            // unchanged.
            DateTime localTime = dateTime.ToLocalTime();
            ScheduleSurveyAlarmResult resultStatus = SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                                                                   .ScheduleNotification(reminderName,
                                                                                         displayLabel, localTime);
            if (resultStatus.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                InvokeErrorEventHandler(resultStatus);
            }
        }

        /// <summary>
        /// Picks the alarm manager overload by which arguments are present. A null hour fails as
        /// InvalidHour. With no day of week and no day of month, the hour-only overload is used. A
        /// day of month selects the day-of-month overload and wins over a day of week. Otherwise
        /// the day-of-week overload is used. For example, hour 9 with dayOfWeek set and no
        /// dayOfMonth takes the last branch.
        /// </summary>
        public void SetRepeatingSurveyNotification(string projectId, string reminderName,
            string displayLabel, int minuteOfHour, int? hourOfDay, string dayOfWeek, int? dayOfMonth)
        {
            // This Success value is replaced in every branch; it only gives the variable a
            // starting value.
            var alarmResult = new ScheduleSurveyAlarmResult
                (ScheduleSurveyAlarmResultType.Success);
            if (hourOfDay == null)
            {
                alarmResult = new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.InvalidHour, "SetRepeatingSurveyNotification");
            }
            else if (dayOfWeek == null && dayOfMonth == null)
            {
                // hourOfDay is cast to int in every branch below; a null hour is reported
                // as InvalidHour above instead.
                alarmResult =
                    SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                                  .ScheduleRepeatingSurveyAlarmNotification
                        (reminderName, _currentServerInfoId, projectId, _currentSurveyEntryId,
                         displayLabel, minuteOfHour, (int) hourOfDay);
            }
            else if (dayOfMonth != null)
            {
                // When both days are given, dayOfWeek is dropped.
                alarmResult =
                    SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                                  .ScheduleRepeatingSurveyAlarmNotification
                        (reminderName, _currentServerInfoId, projectId, _currentSurveyEntryId,
                         displayLabel, minuteOfHour, (int) hourOfDay, (int) dayOfMonth);
            }
            else
            {
                alarmResult =
                    SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                                  .ScheduleRepeatingSurveyAlarmNotification
                        (reminderName, _currentServerInfoId, projectId, _currentSurveyEntryId,
                         displayLabel, minuteOfHour, (int) hourOfDay, dayOfWeek);
            }
            // Checking the minute, hour and day values is left to the alarm manager, whose result
            // decides whether an error is raised.
            if (alarmResult.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                InvokeErrorEventHandler(alarmResult);
            }
        }

        /// <summary>
        /// Converts to local time like SetAppNotification, but ties the alarm to this server,
        /// project and entry.
        /// </summary>
        public void SetSurveyNotification(string projectId, string reminderName, string displayLabel,
                                          DateTime dateTime)
        {
            DateTime localTime = dateTime.ToLocalTime();
            ScheduleSurveyAlarmResult resultStatus =
                SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                              .ScheduleSurveyAlarmNotification(reminderName, _currentServerInfoId, projectId,
                                                               _currentSurveyEntryId, displayLabel, localTime);
            if (resultStatus.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                InvokeErrorEventHandler(resultStatus);
            }
        }

        /// <summary>
        /// Only raises the handler; showing the settings dialog is up to the subscriber.
        /// </summary>
        public void ShowAppNotificationSettingsDialog()
        {
            OnShowAppNotificationSettingsDialog?.Invoke(null, new EventArgs());
        }

        /// <summary>
        /// Builds a message of the form "Name() failed. Error Reason: ..." from the result's
        /// FunctionName and type, logs it and raises OnShowErrorDialog. InvalidOperatingSystem is
        /// only logged and shows no dialog, and any result type without a case here keeps an empty
        /// reason.
        /// </summary>
        void InvokeErrorEventHandler(ScheduleSurveyAlarmResult alarmResult)
        {
            string errorDescription = "";
            switch (alarmResult.ResultType)
            {
                case ScheduleSurveyAlarmResultType.NotifcationBodyEmpty:
                    errorDescription = "DisplayLabel cannot be an empty string";
                    break;
                case ScheduleSurveyAlarmResultType.DateTimeExceedLimit:
                    errorDescription = "Datetime cannot be in the past or beyond 60 days";
                    break;
                case ScheduleSurveyAlarmResultType.NotificationIdEmpty:
                    errorDescription = "ReminderName cannot be an empty string";
                    break;
                case ScheduleSurveyAlarmResultType.InvalidMinute:
                    errorDescription = $"MinuteOfHour ({alarmResult.InvalidValue}) is not valid";
                    break;
                case ScheduleSurveyAlarmResultType.InvalidHour:
                    errorDescription = $"HourOfDay ({alarmResult.InvalidValue}) is not valid";
                    break;
                case ScheduleSurveyAlarmResultType.InvalidDayOfWeek:
                    errorDescription = $"DayOfWeek ({alarmResult.InvalidValue}) is not valid";
                    break;
                case ScheduleSurveyAlarmResultType.InvalidDayOfMonth:
                    errorDescription = $"DayOfMonth ({alarmResult.InvalidValue}) is not valid";
                    break;
                case ScheduleSurveyAlarmResultType.InvalidOperatingSystem:
                    EventLogger.AppInfo($"Scripted notifications on iOS operating system below 10 is not supported");
                    return;
            }
            string errorMessage = $"{alarmResult.FunctionName}() failed. Error Reason: {errorDescription}";
            EventLogger.AppInfo(errorMessage);
            OfflineAppNotificationsErrorArgs args = new OfflineAppNotificationsErrorArgs {ErrorMessage = errorMessage};
            // With no subscriber, the error is only logged.
            OnShowErrorDialog?.Invoke(null, args);
        }
    }
}
