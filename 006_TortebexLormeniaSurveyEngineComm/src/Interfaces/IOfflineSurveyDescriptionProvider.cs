/*
 * Gets and sets a description string per project, with an optional respondent id.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IOfflineSurveyDescriptionProvider
  {
    string GetOfflineSurveyDescription(string projectId, int? respondentId);
    void SetOfflineSurveyDescription(string projectId, int? respondentId, string val);
  }
}
