/*
 * Declares no named values; default(StartEventStatus) is still 0.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    public enum StartEventStatus
    {
    }
}
