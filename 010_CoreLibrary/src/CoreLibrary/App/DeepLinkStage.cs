/*
 * Stages of a deep link flow, with fixed explicit values from 0 to 10 and None as the zero
 * default.
 */
namespace CoreLibrary.App
{
    public enum DeepLinkStage
    {
        // DO NOT reorder or change values
        None = 0,
        GetToken = 1,
        Settings = 2,
        SurveyInfo = 3,
        Packages = 4,
        Respondent = 5,
        DeepLink = 6,
        SurveyList = 7,
        LocalTimeOut = 8,
        ServerTimeOut = 9,
        Sending = 10,
    }
}
