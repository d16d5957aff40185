using System.Collections.Generic;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  /// <summary>
  /// Interface providing survey engine services for survey router
  /// </summary>
  public interface ISurveyRouterService
  {
    /// <summary>
    /// Raises Survey Router event
    /// </summary>
    void RaiseEvent(string projectId, int oldCounter, int oldLimit, bool oldDisabled, int newCounter, int newLimit,
                     bool newDisabled, int quotaId, int cellId);
    /// <summary>
    /// Picks an available survey; include decides whether the project list is included or excluded.
    /// </summary>
    string GetAvailableSurvey(string projectId, string userName, string[] projectsListToIncludeOrExclude, bool include, Dictionary<string, string> variablesAndValues);
    /// <summary>
    /// Returns null when the survey is in no router.
    /// </summary>
    int? GetRouterIdSurveyRegisteredIn(string currentProjectId);
    string GetRouterNameByProjectId(string projectId);
  }
}
