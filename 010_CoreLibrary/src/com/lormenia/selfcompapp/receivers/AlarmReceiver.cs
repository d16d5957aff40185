/*
 * Broadcast entry point for every alarm AlarmFactory registers, routing each one by the categories
 * set when it was scheduled. Reminders go to the reminder manager, survey alarms become
 * notifications only when the survey check allows it or the app is in the background, and
 * everything else is shown as a general app notification.
 */
using Android.Content;
using CoreLibrary.App;
using CoreLibrary.App.NotificationManagers;
using com.lormenia.selfcompapp.notificationmanagers;


namespace com.lormenia.selfcompapp.receivers
{
    [BroadcastReceiver(Name = "com.lormenia.selfcompapp.receivers.AlarmReceiver")]
    public class AlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // The cast throws InvalidCastException if the registered ISurveyAlarmManager is not
            // the Android implementation.
            var surveyAlarmManager = (AndroidSurveyAlarmManager)SelfCompMobile.Instance.GetService<ISurveyAlarmManager>();

            // Categories are checked in this order, so an Intent carrying both "SurveyReminder"
            // and "SurveyAlarm" is treated as a reminder.
            if (intent.HasCategory("SurveyReminder"))
            {
                IReminderManager reminderManager = SelfCompMobile.Instance.GetService<IReminderManager>();
                reminderManager.NotifySurveyReminder();
            }
            else if (intent.HasCategory("SurveyAlarm"))
            {
                var notificationId = intent.GetStringExtra("NotificationId");
                // While the app is in the foreground, the notification is shown only if the
                // in-progress survey check allows it; in the background it is always posted.
                if( surveyAlarmManager.ShouldShowSurveyAlarmBasedOnInProgressSurvey(notificationId) || LifecycleService.IsAppInBackground )
                {
                    surveyAlarmManager.NotifySurveyAlarmNotification(intent);
                }
            }
            else
            {
                surveyAlarmManager.NotifyAppNotification(intent);
            }

        }
    }
}
