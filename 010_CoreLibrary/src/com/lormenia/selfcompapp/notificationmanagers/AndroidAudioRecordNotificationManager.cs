/*
 * Posts and cancels the ongoing notification shown while audio is being recorded in the
 * background. Both methods use LocalNotificationType.AudioRecordingInBackground as the
 * notification id, so clearing removes exactly the notification that was posted. The title is the
 * app name, the text comes from a string resource, and tapping it opens NotificationActivity.
 */
using Android.App;
using Android.Content;
using CoreLibrary.App;
using CoreLibrary.App.NotificationManagers;
using com.lormenia.selfcompapp.activities;

namespace com.lormenia.selfcompapp.notificationmanagers
{
    public class AndroidAudioRecordNotificationManager : IAudioRecordNotificationManager
    {
        public void ClearAudioRecordingNotification()
        {
            var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
            notificationManager.Cancel((int)LocalNotificationType.AudioRecordingInBackground);
        }

        public void NotifyBackgroundAudioRecording()
        {
            int notificationId = (int)LocalNotificationType.AudioRecordingInBackground;

            var appName = SelfCompMobile.Instance.GetService<IDeviceManager>().AppName;
            var content = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.background_recording_notification_content);

            var resultIntent = new Intent(MainApplication.AppContext, typeof(NotificationActivity));

            var builder = NotificationUtils.CreateCommonNotificationBuilder(appName, content);
            // Ongoing keeps the user from swiping the notification away while recording continues.
            // The shared builder's auto-cancel still dismisses it when tapped.
            builder.SetOngoing(true);
            // The notification id is the request code, and UpdateCurrent refreshes an existing
            // pending intent under that code.
            var resultPendingIntent = PendingIntent.GetActivity(MainApplication.AppContext, notificationId, resultIntent, PendingIntentFlags.UpdateCurrent);
            builder.SetContentIntent(resultPendingIntent);

            var notification = builder.Build();
            var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
            notificationManager.Notify(notificationId, notification);
        }
    }
}
