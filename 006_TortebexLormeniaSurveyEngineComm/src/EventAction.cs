/*
 * Enumerates two event actions: Completed, numbered zero, and All, numbered one.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public enum EventAction
    {
        Completed = 0,

        All = 1,
    }
}
