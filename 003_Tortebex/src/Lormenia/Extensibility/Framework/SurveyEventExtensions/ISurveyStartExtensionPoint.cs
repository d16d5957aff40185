/*
 * Hooks for survey start, with an optional respondent id and timeout, and for a newly created
 * respondent.
 */
namespace Lormenia.Extensibility.Framework.SurveyEventExtensions
{
    public interface ISurveyStartExtensionPoint
    {
        void StartEvent(string ipAddress, int? respondentId);
        void StartEvent(string ipAddress, int? respondentId, int timeoutInMilliseconds);

        void RespondentCreated(int respondentId);
    }
}
