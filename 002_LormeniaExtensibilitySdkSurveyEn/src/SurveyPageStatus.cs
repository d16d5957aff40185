/*
 * Declares no named values; default(SurveyPageStatus) is still 0.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    public enum SurveyPageStatus
    {
    }
}
