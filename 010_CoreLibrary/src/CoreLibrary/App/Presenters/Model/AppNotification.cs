namespace CoreLibrary.App.Presenters.Model
{
    /// <summary>
    /// A notice shown as a tile above the survey list.
    /// </summary>
    public class AppNotification
    {
        public AppNotificationType NotificationType { get; }

        public AppNotificationAction NotificationAction { get; }

        public AppNotification(AppNotificationType notificationType, AppNotificationAction notificationAction)
        {
            NotificationType = notificationType;
            NotificationAction = notificationAction;
        }
    }
}
