namespace CoreLibrary.App.NotificationManagers
{
    public interface IReminderManager
    {
        void ScheduleSurveyReminder();
        void ClearSurveyReminder();
        void NotifySurveyReminder();
        void OnNotificationTriggered(); //To be called from native layer to act when notification was triggered
        void OnNotificationAppLaunch(); //To be called from native layer to act when notification launched app
        void ClearDeliveredSurveyReminderNotifications();
    }
}
