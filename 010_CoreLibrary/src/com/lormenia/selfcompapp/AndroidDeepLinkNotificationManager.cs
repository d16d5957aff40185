/*
 * Shows a single notification that tells the user whether a deep link succeeded or failed, and
 * removes it on request. Both outcomes use the same LocalNotificationType.DeepLinkId, so a new
 * result replaces any earlier one, and ClearDeepLinkDeliveredNotifications cancels that same id.
 * The title is the app name and the text comes from a string resource. Tapping the notification
 * opens DeepLinkActivity.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using CoreLibrary.App;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.NotificationManagers;
using CoreLibrary.App.Presenters.Model;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;

using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.notificationmanagers;

namespace com.lormenia.selfcompapp
{
    public class AndroidDeepLinkNotificationManager : IDeepLinkNotificationManager
    {
        public void NotifyDeepLinkSuccess()
        {
            var appName = SelfCompMobile.Instance.GetService<IDeviceManager>().AppName;
            var content = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.deeplink_notification_success);

            ShowNotification(appName, content);
        }

        public void NotifyDeepLinkFailure()
        {
            var appName = SelfCompMobile.Instance.GetService<IDeviceManager>().AppName;
            var content = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.deeplink_notification_failure);

            ShowNotification(appName, content);
        }

        public void ClearDeepLinkDeliveredNotifications()
        {
            var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
            notificationManager.Cancel((int)LocalNotificationType.DeepLinkId);
        }

        /// <summary>
        /// Builds and posts the notification under the shared deep-link id. Reusing that id
        /// replaces any notification already shown.
        /// </summary>
        private void ShowNotification(string title, string content)
        {
            int notificationId = (int)LocalNotificationType.DeepLinkId;

            var resultIntent = new Intent(MainApplication.AppContext, typeof(DeepLinkActivity));
            // NewTask lets the activity start from outside an activity context. ClearTask removes
            // the existing task so DeepLinkActivity becomes its root.
            resultIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

            var builder = NotificationUtils.CreateCommonNotificationBuilder(title, content);
            // The notification id doubles as the request code. With UpdateCurrent, a pending
            // intent that already exists under that code has its extras replaced instead of a
            // second one being made.
            var resultPendingIntent = PendingIntent.GetActivity(MainApplication.AppContext, notificationId, resultIntent, PendingIntentFlags.UpdateCurrent);
            builder.SetContentIntent(resultPendingIntent);

            var notification = builder.Build();
            var notificationManager = (NotificationManager)MainApplication.AppContext.GetSystemService(Context.NotificationService);
            notificationManager.Notify(notificationId, notification);
        }
    }
}
