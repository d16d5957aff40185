/*
 * Console menu entries: Settings and SurveyList.
 */
namespace com.lormenia.selfcompapp
{
    public enum ConsoleMenuItem
    {
        Settings,
        SurveyList,
    }
}
