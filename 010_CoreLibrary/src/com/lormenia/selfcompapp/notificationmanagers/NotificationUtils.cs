/*
 * Holds the shared notification setup for the app. CreateCommonNotificationBuilder returns a
 * builder tied to the channel id "DefaultNotificationChannelId". CreateNotificationChannel
 * registers that same id on Android O and later. On those versions, notifications posted to a
 * channel that has not been created are not shown, so the channel must exist before the managers
 * post anything. Before O the channel id is ignored and the builder's priority setting applies
 * instead.
 */
using Android.App;
using AndroidX.Core.App;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;

namespace com.lormenia.selfcompapp.notificationmanagers
{
    public static class NotificationUtils
    {
        public static NotificationCompat.Builder CreateCommonNotificationBuilder(string title, string content)
        {
            // BigTextStyle shows the full content when the notification is expanded.
            // SetContentText gives the single collapsed line.
            var bigTextStyle = new NotificationCompat.BigTextStyle();
            bigTextStyle.BigText(content);

            var builder = new NotificationCompat.Builder(MainApplication.AppContext, "DefaultNotificationChannelId")
                .SetAutoCancel(true)
                .SetContentTitle(title)
                .SetContentText(content)
                .SetStyle(bigTextStyle)
                .SetDefaults((int)NotificationDefaults.Sound)
                .SetSmallIcon(Resource.Drawable.ic_notification_icon)
                .SetColor(AndroidX.Core.Content.ContextCompat.GetColor(MainApplication.AppContext, Resource.Color.color_primary))
                .SetVisibility(NotificationCompat.VisibilityPublic)
                .SetPriority((int)NotificationPriority.High);

            return builder;
        }

        public static void CreateNotificationChannel()
        {
            if (AndroidUtils.CheckSupports(Android.OS.BuildVersionCodes.O))
            {
                var notificationManager = (Android.App.NotificationManager)MainApplication.AppContext.GetSystemService(Android.Content.Context.NotificationService);

                // The channel's user-visible name comes from a string resource. The channel id
                // stays the fixed string the builder uses.
                var name = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.notification_channel_default_id);
                var channel = new Android.App.NotificationChannel("DefaultNotificationChannelId", name, Android.App.NotificationImportance.High);
                notificationManager.CreateNotificationChannel(channel);
            }
        }
    }
}
