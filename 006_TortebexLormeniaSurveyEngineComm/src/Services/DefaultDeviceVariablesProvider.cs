/*
 * Implements device variable storage as a no-op. Both getters return null for any project,
 * interviewer or key, and both setters discard the value, so nothing that is set can be read back.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Services
{
  using Interfaces;

  public class DefaultDeviceVariablesProvider : IDeviceVariablesProvider
  {
    public string GetSurveyDeviceVariable(string projectId, string key) => null;

    public void SetSurveyDeviceVariable(string projectId, string key, string val)
    {
      return;
    }

    public string GetUserDeviceVariable(int? interviewerId, string key) => null;

    public void SetUserDeviceVariable(int? interviewerId, string key, string val)
    {
      return;
    }
  }
}
