/*
 * Exposes a response's id, and its values and control values, as read-only properties.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    public interface IInitialRequestResponseSet
    {
        string ResponseValuesString { get; }
        string ResponseControlValuesString { get; }
        int ResponseId { get; }
    }
}
