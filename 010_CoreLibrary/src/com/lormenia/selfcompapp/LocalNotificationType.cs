namespace com.lormenia.selfcompapp
{
    public enum LocalNotificationType
    {
        // DO NOT reorder or change values
        UnknownId = 0,
        DeepLinkId = 1,
        AudioRecordingInBackground = 2,
        SurveyResume = 3,
        ScriptedAppNotification = 4,
        ScriptedSurveyAlarm = 5
    }
}
