/*
 * A survey list tile for a notification. It carries the notification type and an optional action
 * that defaults to None, and it always maps to the Notification holder type.
 */
using CoreLibrary.App;
using CoreLibrary.App.Presenters.Model;

namespace com.lormenia.selfcompapp.tiles
{
    public class NotificationTile : BaseTile
    {
        public override ViewHolderType ViewHolderType => ViewHolderType.Notification;

        public AppNotificationType NotificationType => _type;
        public AppNotificationAction NotificationAction => _action;
        
        AppNotificationType _type;
        AppNotificationAction _action;
        public NotificationTile(AppNotificationType type, AppNotificationAction action = AppNotificationAction.None)
        {
            _type = type;
            _action = action;
        }
    }
}
