namespace com.lormenia.selfcompapp
{
    public enum AlarmRequestCode
    {
        // DO NOT reorder or change values
        SurveyReminder = 0,
        SurveyAlarm = 1,
        GeneralNotification = 2,
    }
}
