using Android.App;
using Android.OS;
using Android.Content;
using CoreLibrary.App;
using CoreLibrary.App.NotificationManagers;
using CoreLibrary.Data;
using Application = Android.App.Application;
using com.lormenia.selfcompapp.utils;
using com.lormenia.selfcompapp.activities;

namespace com.lormenia.selfcompapp
{
    /// <summary>
    /// Handles the notification extras, starts the console only when launched on its own, then
    /// finishes inside OnCreate.
    /// </summary>
    [Activity(Label = "com.lormenia.selfcompapp.activities.NotificationActivity")]
    public class NotificationActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A missing intent, missing extras or a missing "NotificationId" all skip the handling
            // below.
            var notificationId = Intent?.Extras?.GetString("NotificationId");

            if (notificationId != null)
            {
                var extrasNotificationId = Intent.Extras.GetString("NotificationId");

                var surveyAlarmDataManager = new SurveyAlarmDataManager();
                // Only ids known to SurveyAlarmDataManager reach the alarm manager; the
                // "SurveyReminder" check below is separate, so one id can trigger both.
                if (surveyAlarmDataManager.CheckNotificationIdExists(extrasNotificationId))
                {
                    SelfCompMobile.Instance.GetService<ISurveyAlarmManager>().OnNotificationTriggered(extrasNotificationId);
                }

                // Log patient reminder triggered
                if (extrasNotificationId.Equals("SurveyReminder"))
                {
                    SelfCompMobile.Instance.GetService<IReminderManager>().OnNotificationTriggered();
                }
            }

            if (IsTaskRoot)
            {
                // We are the only activity in our task, so we aren't going to need to respawn the 
                // console in order to make the back button work.
                AndroidUtils.StartNewActivity(this, typeof(ConsoleActivity), Animate.FadeIn, false);
            }

            // We're done here
            Finish();
        }
    }
}
