/*
 * Default notification channel id, plus integer tags that separate system notifications (0) from
 * survey alarms (1000).
 */
namespace com.lormenia.selfcompapp
{
    public static class NotificationChannelId
    {
        public const string DefaultNotificationChannelId = "DefaultNotificationChannelId";
    }

    public static class NotificationTypeTags
    {
        public const int System = 0;
        public const int SurveyAlarm = 1000;
    }
}
