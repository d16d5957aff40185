/*
 * Publishes survey events: digital feedback start and completion with a context string, and
 * general completion with company, database type, respondent and response ids.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IMessageBrokerPublisher
  {
    void PublishDigitalFeedbackSurveyStarted(string projectId, string digitalFeedbackContext);
    void PublishDigitalFeedbackSurveyComplete(string projectId, string digitalFeedbackContext);
    void PublishGeneralSurveyComplete(int companyId, string projectId, SurveyResponseDatabaseType databaseType, int respondentId, int responseId);
  }
}
