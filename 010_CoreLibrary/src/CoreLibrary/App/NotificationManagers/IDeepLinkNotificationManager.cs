/*
 * Notifies deep link success or failure, and clears delivered deep link notifications.
 */
namespace CoreLibrary.App.NotificationManagers
{
    public interface IDeepLinkNotificationManager
    {
        void NotifyDeepLinkSuccess();
        void NotifyDeepLinkFailure();
        void ClearDeepLinkDeliveredNotifications();
    }
}
