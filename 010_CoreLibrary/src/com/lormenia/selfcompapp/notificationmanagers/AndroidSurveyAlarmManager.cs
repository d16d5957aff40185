/*
 * Turns scheduling requests into stored alarm records and AlarmManager alarms, and turns fired
 * alarms back into status-bar notifications. Each Schedule method validates its input, saves the
 * alarm through the base class, builds a broadcast Intent for AlarmReceiver whose categories and
 * extras identify that alarm, and hands it to AlarmFactory with a fixed request code per alarm
 * kind. When an alarm fires, AlarmReceiver calls one of the Notify methods, which build an Intent
 * for NotificationActivity and post the notification. The Clear methods delete records and rebuild
 * the same Intent so the alarm and any posted notification can be cancelled, and a preference key
 * carries a notification id from OnNotificationTriggered to OnNotificationAppLaunch.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.App;
using Android.App;
using CoreLibrary.Data.Model;
using com.lormenia.selfcompapp;
using com.lormenia.selfcompapp.receivers;
using CoreLibrary.Data;
using CoreLibrary.App;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.Logging;
using System;

namespace com.lormenia.selfcompapp.notificationmanagers
{
    /// <summary>
    /// Android side of the alarm manager: validation and database bookkeeping come from
    /// BaseSurveyAlarmManager, and this class adds the AlarmManager, PendingIntent and
    /// NotificationManager calls.
    /// </summary>
    public class AndroidSurveyAlarmManager : BaseSurveyAlarmManager
    {
        /// <summary>
        /// Called by AlarmReceiver for broadcasts that carry neither the "SurveyAlarm" nor the
        /// "SurveyReminder" category, which includes the general notifications set by
        /// ScheduleNotification.
        /// </summary>
        public void NotifyAppNotification(Intent alarmIntent)
        {
            string notificationBodyText = alarmIntent.GetStringExtra("NotificationBodyText");

            Intent notificationIntent = CreateBasicNotificationIntent(alarmIntent);

            // No tag is passed here, so the notification is posted under the type id alone.
            ShowNotification(notificationIntent, LocalNotificationType.ScriptedAppNotification, notificationBodyText);
        }

        /// <summary>
        /// Called by AlarmReceiver for "SurveyAlarm" broadcasts; the unique notification id from
        /// the extras becomes the notification tag, which the Clear methods later use to cancel it.
        /// </summary>
        public void NotifySurveyAlarmNotification(Intent alarmIntent)
        {
            string notificationId = alarmIntent.GetStringExtra("NotificationId");
            string notificationBodyText = alarmIntent.GetStringExtra("NotificationBodyText");

            Intent notificationIntent = CreateBasicNotificationIntent(alarmIntent);

            ShowNotification(notificationIntent, LocalNotificationType.ScriptedSurveyAlarm, notificationBodyText, notificationId);
        }

        /// <summary>
        /// Copies the identifying extras from the fired alarm Intent onto a new Intent that opens
        /// NotificationActivity when the user taps the notification.
        /// </summary>
        private Intent CreateBasicNotificationIntent(Intent alarmIntent)
        {
            string notificationId = alarmIntent.GetStringExtra("NotificationId");

            Intent notificationIntent = new Intent(MainApplication.AppContext, typeof(NotificationActivity));
            // With SingleTop, a NotificationActivity already at the top of the stack is reused
            // rather than a second copy being started on top of it.
            notificationIntent.SetFlags(ActivityFlags.SingleTop);
            notificationIntent.PutExtra("NotificationId", notificationId);

            // Only survey alarms carry this extra; general notifications skip it, and
            // ShowNotification then falls back to the type-based request code.
            if (alarmIntent.HasExtra("NotificationSurveyAlarmId"))
            {
                int surveyAlarmId = alarmIntent.GetIntExtra("NotificationSurveyAlarmId", 0);
                notificationIntent.PutExtra("NotificationSurveyAlarmId", surveyAlarmId);
            }

            return notificationIntent;
        }

        /// <summary>
        /// Builds the tap PendingIntent and posts the notification. An empty notificationId means
        /// no tag is used.
        /// </summary>
        private void ShowNotification(Intent intent, LocalNotificationType notificationTypeId, string content, string notificationId = "")
        {
            // ID:
            // Just checking and if it's survey alarm... Increment 1000 to align with alarm's request code.
            int id = (int)notificationTypeId;
            // The null-conditional chain makes a missing intent or an intent without extras count
            // as "not a survey alarm" instead of throwing.
            if( intent?.Extras?.ContainsKey("NotificationSurveyAlarmId") == true)
            {
                // Example: survey alarm row 7 gives request code 1007, so each survey alarm gets
                // its own PendingIntent.
                id = intent.Extras.GetInt("NotificationSurveyAlarmId") + 1000;
            }
            // PendingIntent matching ignores extras, and these activity Intents differ only in
            // extras, so the request code is what keeps them apart. UpdateCurrent then overwrites
            // the extras of a matching PendingIntent that already exists.
            PendingIntent pendingIntent = PendingIntent.GetActivity(MainApplication.AppContext, id, intent, PendingIntentFlags.UpdateCurrent);

            // notification params
            string appName = SelfCompMobile.Instance.GetService<IDeviceManager>().AppName;

            // The title is the app name and the body text is the alarm's content.
            NotificationCompat.Builder builder = NotificationUtils.CreateCommonNotificationBuilder(appName, content);
            builder.SetContentIntent(pendingIntent);
            Notification note = builder.Build();

            // Notify.
            var notificationManager = (NotificationManager) MainApplication.AppContext.GetSystemService(Context.NotificationService);
            // A null notificationId would throw here; both Notify methods pass the value read from
            // the alarm Intent's extras.
            if (notificationId.Length > 0)
            {
                // A notification is identified by its tag and id together. Survey alarms with
                // different unique ids appear side by side, and the same tag replaces the earlier
                // notification.
                notificationManager.Notify(notificationId, (int)notificationTypeId, note);
            }
            else
            {
                // Without a tag, every app notification shares this one id, so a newer one
                // replaces any earlier one that is still shown.
                notificationManager.Notify((int)notificationTypeId, note);
            }
        }

        /// <summary>
        /// One-shot general notification. The record is saved before the alarm is registered, and
        /// invalid content returns early without writing anything.
        /// </summary>
        public override ScheduleSurveyAlarmResult ScheduleNotification(string notificationId, string body, DateTime startDateTime)
        {
            ScheduleSurveyAlarmResultType addResult = IsNotificationContentValid(notificationId, body, startDateTime);

            if (addResult != ScheduleSurveyAlarmResultType.Success)
            {
                // The string names the operation that failed and is passed back to the caller with
                // the result type.
                return new ScheduleSurveyAlarmResult(addResult, "SetAppNotification");
            }

            AddDBGeneralNotification(notificationId, body, startDateTime);

            var alarmIntent = new Intent(MainApplication.AppContext, typeof(AlarmReceiver));

            alarmIntent.PutExtra("NotificationBodyText", body);
            alarmIntent.PutExtra("NotificationId", notificationId);
            // PendingIntent matching compares categories but not extras. Adding the notification
            // id as a category keeps alarms that share the GeneralNotification request code from
            // replacing each other.
            alarmIntent.AddCategory(notificationId);

            // The cast to long comes before the multiplication, so the product is computed in 64
            // bits. For example, 3,000,000 seconds becomes 3,000,000,000 ms, which would not fit
            // in an int.
            var timeForNotification = (long)CalculateSecondsToTriggerNotification(startDateTime) * 1000;

            // AlarmFactory adds this delay to the elapsed-realtime clock, so the alarm counts from
            // the current boot only.
            AlarmFactory.RegisterAlarm(alarmIntent, AlarmRequestCode.GeneralNotification, timeForNotification);

            return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /*
         * Uses the Android AlarmManager to register a notification for a provided notificationId and body at the specified start date/time.
         *
         * @param notificationId - the string identifier of the notification to be output.
         * @param body           - the string content of the notification.
         * @param startDateTime  - the date and time for the first occurrence of the notification.
         */
        public override ScheduleSurveyAlarmResult ScheduleSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, DateTime startDateTime)
        {
            // The date overload of the validator also checks the start time, which the repeating
            // variants do not pass.
            ScheduleSurveyAlarmResultType dataResult = IsNotificationContentValid(notificationId, body, startDateTime);

            if (dataResult != ScheduleSurveyAlarmResultType.Success)
            {
                return new ScheduleSurveyAlarmResult(dataResult, "SetSurveyNotification");
            }

            // The base class stores the alarm and returns the unique id it generated. That id, not
            // the caller's notificationId, is used from here on for categories, extras, tags and
            // clearing.
            string uniqueNotificationId = AddDBSurveyAlarm(notificationId, serverInfoId, projectId, surveyEntryId, body, startDateTime);

            var dataManager = new SurveyAlarmDataManager();
            // The stored row is read back to get its database Id, which travels in the Intent and
            // later becomes the notification's request code offset.
            var surveyAlarm = dataManager.GetSurveyAlarmByNotificationId(uniqueNotificationId);

            int surveyAlarmId = surveyAlarm.Id;

            var alarmIntent = new Intent(MainApplication.AppContext, typeof(AlarmReceiver));

            alarmIntent.PutExtra("NotificationBodyText", body);
            alarmIntent.PutExtra("NotificationId", uniqueNotificationId);
            alarmIntent.PutExtra("NotificationSurveyAlarmId", surveyAlarmId);
            alarmIntent.AddCategory(uniqueNotificationId);
            // Both categories are needed: AlarmReceiver routes on "SurveyAlarm", and the Clear
            // methods rebuild exactly this category set to match and cancel the PendingIntent.
            alarmIntent.AddCategory("SurveyAlarm");

            long timeForNotification = (long)CalculateSecondsToTriggerNotification(startDateTime) * 1000;

            // Every survey alarm shares the SurveyAlarm request code, so the per-alarm category is
            // what keeps their PendingIntents distinct.
            AlarmFactory.RegisterAlarm(alarmIntent, AlarmRequestCode.SurveyAlarm, timeForNotification);

            return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /// <summary>
        /// Daily repeating survey alarm at a given hour and minute; it repeats every 24 hours from
        /// the first trigger.
        /// </summary>
        public override ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour)
        {
            // The content check here takes no date, and the time parts are validated separately on
            // the next step.
            ScheduleSurveyAlarmResultType dataResult = IsNotificationContentValid(notificationId, body);

            if (dataResult != ScheduleSurveyAlarmResultType.Success)
            {
                return new ScheduleSurveyAlarmResult(dataResult, "SetRepeatingSurveyNotification");
            }

            ScheduleSurveyAlarmResult resultCheck = IsDateComponentsValid(minute, hour);

            if (resultCheck.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                return resultCheck;
            }

            // This overload stores the record without a day of week or day of month.
            // ScheduleSurveyAlarmJobIntentService later uses those empty fields to pick the daily
            // path when it restores alarms.
            string uniqueNotificationId = AddDBSurveyAlarm(notificationId, serverInfoId, projectId, surveyEntryId, body, minute, hour);

            var dataManager = new SurveyAlarmDataManager();
            var surveyAlarm = dataManager.GetSurveyAlarmByNotificationId(uniqueNotificationId);

            int surveyAlarmId = surveyAlarm.Id;

            var alarmIntent = new Intent(MainApplication.AppContext, typeof(AlarmReceiver));

            alarmIntent.PutExtra("NotificationBodyText", body);
            alarmIntent.PutExtra("NotificationId", uniqueNotificationId);
            alarmIntent.PutExtra("NotificationSurveyAlarmId", surveyAlarmId);
            alarmIntent.AddCategory(uniqueNotificationId);
            alarmIntent.AddCategory("SurveyAlarm");

            // Set the Calendar to the appropriate time.
            var alarmCalendar = Java.Util.Calendar.Instance;
            // Calendar.Instance holds the current local time. Only hour and minute are replaced,
            // so the seconds and milliseconds keep their current values.
            long currentTime = alarmCalendar.TimeInMillis;
            alarmCalendar.Set(Java.Util.CalendarField.HourOfDay, hour);
            alarmCalendar.Set(Java.Util.CalendarField.Minute, minute);

            // Example: at 14:30:20 a request for 09:00 sets the calendar to today 09:00:20, which
            // is earlier than now, so the first trigger moves to tomorrow 09:00:20.
            if (currentTime > alarmCalendar.TimeInMillis)
            {
                // already passed, need to start from tomorrow
                alarmCalendar.Add(Java.Util.CalendarField.Date, 1);
            }

            // The daily helper uses the wall clock (RTC_WAKEUP) with a 24-hour interval, unlike
            // one-shot alarms, which use elapsed realtime.
            AlarmFactory.RegisterRepeatingAlarmForDaily(alarmIntent, AlarmRequestCode.SurveyAlarm, alarmCalendar);

            return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /// <summary>
        /// Weekly repeating survey alarm on a named weekday; it is built like the daily variant
        /// with a 7-day interval.
        /// </summary>
        public override ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, string dayOfWeek)
        {
            ScheduleSurveyAlarmResultType dataResult = IsNotificationContentValid(notificationId, body);

            if (dataResult != ScheduleSurveyAlarmResultType.Success)
            {
                return new ScheduleSurveyAlarmResult(dataResult, "SetRepeatingSurveyNotification");
            }

            // This validator overload also checks the weekday name before anything is stored.
            ScheduleSurveyAlarmResult resultCheck = IsDateComponentsValid(minute, hour, dayOfWeek);

            if (resultCheck.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                return resultCheck;
            }

            string uniqueNotificationId = AddDBSurveyAlarm(notificationId, serverInfoId, projectId, surveyEntryId, body, minute, hour, dayOfWeek);

            var dataManager = new SurveyAlarmDataManager();
            var surveyAlarm = dataManager.GetSurveyAlarmByNotificationId(uniqueNotificationId);

            int surveyAlarmId = surveyAlarm.Id;

            var alarmIntent = new Intent(MainApplication.AppContext, typeof(AlarmReceiver));

            alarmIntent.PutExtra("NotificationBodyText", body);
            alarmIntent.PutExtra("NotificationId", uniqueNotificationId);
            alarmIntent.PutExtra("NotificationSurveyAlarmId", surveyAlarmId);
            alarmIntent.AddCategory(uniqueNotificationId);
            alarmIntent.AddCategory("SurveyAlarm");

            // Set the Calendar to the appropriate time.
            var alarmCalendar = Java.Util.Calendar.Instance;
            long currentTime = alarmCalendar.TimeInMillis;
            alarmCalendar.Set(Java.Util.CalendarField.HourOfDay, hour);
            alarmCalendar.Set(Java.Util.CalendarField.Minute, minute);
            // Java's DAY_OF_WEEK runs from 1 (Sunday) to 7 (Saturday), hence the one-based helper.
            // Setting it moves the date within the current calendar week.
            alarmCalendar.Set(Java.Util.CalendarField.DayOfWeek, WeekdayNumberOneBasedForDayOfWeek(dayOfWeek));

            // Example: on Thursday, a request for Monday lands on this week's Monday, which has
            // passed, so 7 days are added and the first trigger is next Monday.
            if (currentTime > alarmCalendar.TimeInMillis)
            {
                // already passed, need to start from the next week
                alarmCalendar.Add(Java.Util.CalendarField.Date, 7);
            }

            // Repeats every 7 days from the first trigger time.
            AlarmFactory.RegisterRepeatingAlarmForWeekly(alarmIntent, AlarmRequestCode.SurveyAlarm, alarmCalendar);

            return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /*
         * Uses the Android AlarmManager to register a notification for a provided notificationId and body at the specified start date/time.
         *
         * @param notificationId - the string identifier of the notification to be output.
         * @param body           - the string content of the notification.
         * @param minute         - the minute component of the notification's start date/time.
         * @param hour           - the hour component of the notification's start date/time.
         * @param dayOfMonth     - the day of month component of the notification's start date/time.
         */

        public override ScheduleSurveyAlarmResult ScheduleRepeatingSurveyAlarmNotification(string notificationId, int serverInfoId, string projectId, int surveyEntryId, string body, int minute, int hour, int dayOfMonth)
        {
            // Monthly repeating survey alarm on a fixed day of the month.
            ScheduleSurveyAlarmResultType dataResult = IsNotificationContentValid(notificationId, body);

            if (dataResult != ScheduleSurveyAlarmResultType.Success)
            {
                return new ScheduleSurveyAlarmResult(dataResult, "SetRepeatingSurveyNotification");
            }

            // This validator overload also checks dayOfMonth before the record is stored.
            ScheduleSurveyAlarmResult resultCheck = IsDateComponentsValid(minute, hour, dayOfMonth);

            if (resultCheck.ResultType != ScheduleSurveyAlarmResultType.Success)
            {
                return resultCheck;
            }

            string uniqueNotificationId = AddDBSurveyAlarm(notificationId, serverInfoId, projectId, surveyEntryId, body, minute, hour, dayOfMonth);

            var dataManager = new SurveyAlarmDataManager();
            var surveyAlarm = dataManager.GetSurveyAlarmByNotificationId(uniqueNotificationId);

            int surveyAlarmId = surveyAlarm.Id;

            var alarmIntent = new Intent(MainApplication.AppContext, typeof(AlarmReceiver));

            alarmIntent.PutExtra("NotificationBodyText", body);
            alarmIntent.PutExtra("NotificationId", uniqueNotificationId);
            alarmIntent.PutExtra("NotificationSurveyAlarmId", surveyAlarmId);
            alarmIntent.AddCategory(uniqueNotificationId);
            alarmIntent.AddCategory("SurveyAlarm");

            // Set the Calendar to the appropriate time.
            /*
             * For some reason, SetRepeatingAlarmForMonthly doesn't react in the same way as the other set repeating alarms. It doesn't
             * actually alter the date of the Calendar; so, we use different logic here for the determining the start date.
             */
            var alarmCalendar = Java.Util.Calendar.Instance;
            // Unlike the daily and weekly variants, the current time is not compared, so the
            // calendar may land on a day of this month that has already passed.
            alarmCalendar.Set(Java.Util.CalendarField.HourOfDay, hour);
            alarmCalendar.Set(Java.Util.CalendarField.Minute, minute);
            alarmCalendar.Set(Java.Util.CalendarField.DayOfMonth, dayOfMonth);

            // The monthly helper repeats on a fixed 30-day interval, so later triggers follow that
            // interval and do not stay on the calendar day.
            AlarmFactory.RegisterRepeatingAlarmForMonthly(alarmIntent, AlarmRequestCode.SurveyAlarm, alarmCalendar);

            return new ScheduleSurveyAlarmResult(ScheduleSurveyAlarmResultType.Success);
        }

        /// <summary>
        /// Deletes every stored alarm for a survey entry, then cancels each one's alarm and any
        /// notification already posted for it.
        /// </summary>
        public override void ClearSurveyAlarmNotificationBySurveyEntryId(int surveyEntryId)
        {
            // The database is cleared first because it returns the unique ids that the cancel
            // steps below need.
            var uniqueIdMappedToClear = ClearDBSurveyAlarmBySurveyEntryId(surveyEntryId);

            foreach (var uniqueNotificationId in uniqueIdMappedToClear)
            {
                var intent = new Intent(MainApplication.AppContext, typeof(AlarmReceiver));
                // The Intent must match the scheduled one in component and categories; extras are
                // ignored when PendingIntents are matched, so they are not added again.
                intent.AddCategory(uniqueNotificationId);
                intent.AddCategory("SurveyAlarm");

                // Request code, component and categories together locate the registered
                // PendingIntent, which AlarmManager then cancels.
                AlarmFactory.UnregisterAlarm(intent, AlarmRequestCode.SurveyAlarm);

                //cancel any notifications created.....
                var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
                // The tag and type id match how NotifySurveyAlarmNotification posted the
                // notification.
                notificationManager.Cancel((string)uniqueNotificationId, (int)LocalNotificationType.ScriptedSurveyAlarm);
            }
        }

        /// <summary>
        /// Single-alarm version of the method above; the base class maps the entry and caller id to
        /// the stored unique id.
        /// </summary>
        public override void ClearSurveyAlarmNotificationBySurveyEntryIdAndNotificationId(int surveyEntryId, string notificationId)
        {
            var uniqueNotificationId = ClearDBSurveyAlarmBySurveyEntryIdAndNotifcationId(surveyEntryId, notificationId);

            var intent = new Intent(MainApplication.AppContext, typeof(AlarmReceiver));
            intent.AddCategory(uniqueNotificationId);
            intent.AddCategory("SurveyAlarm");

            AlarmFactory.UnregisterAlarm(intent, AlarmRequestCode.SurveyAlarm);

            //cancel any notifications created.....
            var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
            // The notification is cancelled by the unique id used to post it, not by the caller's
            // notificationId.
            notificationManager.Cancel(uniqueNotificationId, (int)LocalNotificationType.ScriptedSurveyAlarm);
        }

        public override bool IsAppNotifcationsEnabled()
        {
            // returns true if app has authorization for notification
            return NotificationManagerCompat.From(MainApplication.AppContext).AreNotificationsEnabled();
        }

        /// <summary>
        /// Stores the fired alarm's id in a preference so a later app launch can find out which
        /// survey alarm triggered it.
        /// </summary>
        public override void OnNotificationTriggered(string notificationId)
        {
            var dataManager = new AppPrefDataManager();
            // Setting this key overwrites any earlier value, so only the most recent triggered id
            // is kept.
            dataManager.SetPref(new AppPref { Key = "appprefkeys_alarmnotificationid", Value = notificationId });
        }

        /*
         * Intent dispatch
         * -review the notification intents to see if they were trigged by notification..
         * -If so pop up the survey screen if there is an alarm survey active...and then quit the activity...
         * -The  alarm activity is stack under the survey thus the original app launcher isn't ever invoked.
         */
        public override void OnNotificationAppLaunch()
        {
            // Nothing is read or changed unless the launch is recognised as coming from a survey
            // alarm notification.
            if (IsLaunchedBySurveyAlarmNotification())
            {
                var dataManager = new AppPrefDataManager();
                var appPref = dataManager.GetPref("appprefkeys_alarmnotificationid");
                var notificationId = appPref.Value;

                // The preference is cleared before the message is sent, so a later launch does not
                // trigger the same survey alarm again.
                dataManager.SetPref(new AppPref { Key = "appprefkeys_alarmnotificationid", Value = "" });
                EventLogger.AppInfo("Survey Alarm started via notification: " + notificationId);

                // Subscribers on the message hub react to the triggered alarm; this class only
                // sends the id.
                MessageHub.Open.Send(MessageFactory.CreateSurveyAlarmTriggered(notificationId));
            }
        }
    }
}
