/*
 * Keeps no survey descriptions. Reading returns null for any project and respondent, and setting a
 * description discards it.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using Interfaces;

  public class DefaultOfflineSurveyDescriptionProvider : IOfflineSurveyDescriptionProvider
  {
    public string GetOfflineSurveyDescription(string projectId, int? respondentId) => null;

    public void SetOfflineSurveyDescription(string projectId, int? respondentId, string val)
    {
      return;
    }
  }
}
