/*
 * Runs the reminder that asks the user to resume an unfinished survey. ScheduleSurveyReminder
 * registers an alarm for AlarmReceiver only when some live survey entry is in progress.
 * ClearSurveyReminder removes the alarm by building a matching intent. OnNotificationTriggered
 * stores a persisted preference flag. OnNotificationAppLaunch later reads it and sends a
 * survey-reminder message once before resetting it to false. For that message to be sent,
 * OnNotificationTriggered must run before OnNotificationAppLaunch. The reminder notification
 * itself uses the SurveyResume id.
 */
using CoreLibrary.App.NotificationManagers;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data.Model;
using CoreLibrary.Data;
using Android.App;
using Android.Content;
using CoreLibrary.App.Presenters.Model;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary.App;
using System;

namespace com.lormenia.selfcompapp.notificationmanagers
{
    public class AndroidReminderManager : IReminderManager
    {
        public void ClearSurveyReminder()
        {
            // Android matches intents by target class and categories, so this intent, with the
            // same category and request code, identifies the alarm that ScheduleSurveyReminder
            // registered.
            var intent = new Intent(MainApplication.AppContext, typeof(receivers.AlarmReceiver));
            intent.AddCategory("SurveyReminder");
            AlarmFactory.UnregisterAlarm(intent, AlarmRequestCode.SurveyReminder);
        }

        public void ScheduleSurveyReminder()
        {
            if (!HasInProgressSurvey())
            {
                return;
            }

            var intent = new Intent(MainApplication.AppContext, typeof(receivers.AlarmReceiver));
            intent.AddCategory("SurveyReminder");
            // 10 × 60 × 1000 = 600,000 milliseconds.
            var interval = 10 * 60 * 1000;      // 10 minutes interval
            AlarmFactory.RegisterAlarm(intent, AlarmRequestCode.SurveyReminder, interval);
        }

        public void ClearDeliveredSurveyReminderNotifications()
        {
            var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
            notificationManager.Cancel((int)LocalNotificationType.SurveyResume);
        }

        public void NotifySurveyReminder()
        {
            ShowNotification();
        }

        /// <summary>
        /// Stores true as bool.TrueString so the next app launch can tell that the reminder fired.
        /// </summary>
        public void OnNotificationTriggered()
        {
            var appPrefDataManager = new AppPrefDataManager();
            var appPref = new AppPref() { Key = "appprefkeys_notificationsurveyreminder", Value = bool.TrueString };
            appPrefDataManager.SetPref(appPref);
        }

        public void OnNotificationAppLaunch()
        {
            if (IsLaunchedBySurveyReminderNotification())
            {
                // The message is sent before the flag is cleared. The flag is reset afterwards so
                // later launches do not send it again.
                MessageHub.Open.Send(MessageFactory.CreateNotificationSurveyReminder());

                var appPrefDataManager = new AppPrefDataManager();
                var appPref = new AppPref() { Key = "appprefkeys_notificationsurveyreminder", Value = bool.FalseString };
                appPrefDataManager.SetPref(appPref);
            }
        }

        private bool IsLaunchedBySurveyReminderNotification()
        {
            var appPrefDataManager = new AppPrefDataManager();
            var isLaunchedBySurveyReminder = appPrefDataManager.GetPref("appprefkeys_notificationsurveyreminder", false);
            // Stored values are bool.TrueString or bool.FalseString, which Boolean.Parse accepts
            // case-insensitively. Any other stored text would throw FormatException.
            return Boolean.Parse(isLaunchedBySurveyReminder.Value);
        }

        private bool HasInProgressSurvey()
        {
            // Builds a SurveyEntry for each live entry by pairing it with its survey, looked up by
            // server id and project id. With no live entries the result is false and no alarm is
            // scheduled.
            var entries = new MobileSurveyEntryDataManager().GetLiveEntries();
            var surveyEntries = new List<SurveyEntry>();
            foreach (var entry in entries)
            {
                var survey = new MobileSurveyDataManager().GetSurvey(entry.ServerInfoId, entry.ProjectId);
                var surveyEntry = new SurveyEntry(survey, entry);
                surveyEntries.Add(surveyEntry);
            }

            return surveyEntries.Any(surveyEntry => surveyEntry.Status == SurveyProgressStatus.InProgress);
        }

        private void ShowNotification()
        {
            int notificationId = (int)LocalNotificationType.SurveyResume;

            var appName = SelfCompMobile.Instance.GetService<IDeviceManager>().AppName;
            var content = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.remind_me_later_notification_content);

            var resultIntent = new Intent(MainApplication.AppContext, typeof(NotificationActivity));
            // SingleTop reuses NotificationActivity if it is already on top, so it receives this
            // intent without a second instance being created.
            resultIntent.SetFlags(ActivityFlags.SingleTop);
            // Tags the launch with a NotificationId extra whose value is "SurveyReminder".
            resultIntent.PutExtra("NotificationId", "SurveyReminder");

            var builder = NotificationUtils.CreateCommonNotificationBuilder(appName, content);
            var resultPendingIntent = PendingIntent.GetActivity(MainApplication.AppContext, notificationId, resultIntent, PendingIntentFlags.UpdateCurrent);
            builder.SetContentIntent(resultPendingIntent);

            var notification = builder.Build();
            var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
            notificationManager.Notify(notificationId, notification);
        }
    }
}
