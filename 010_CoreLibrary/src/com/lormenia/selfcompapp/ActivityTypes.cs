/*
 * String names of the Settings and SurveyList activity types.
 */
namespace com.lormenia.selfcompapp
{
    public static class ActivityTypes
    {
        public const string Settings = "Settings";
        public const string SurveyList = "SurveyList";
    }
}
