/*
 * All three publish methods have empty bodies, so survey start and completion events are accepted
 * and dropped without sending anything or raising an error.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using Interfaces;

  public class DefaultMessageBrokerPublisher : IMessageBrokerPublisher
  {
    public void PublishDigitalFeedbackSurveyStarted(string projectId, string digitalFeedbackContext) { }

    public void PublishDigitalFeedbackSurveyComplete(string projectId, string digitalFeedbackContext) { }

    public void PublishGeneralSurveyComplete(int companyId, string projectId, SurveyResponseDatabaseType databaseType, int respondentId, int responseId) { }
  }
}
