/*
 * Checks a project's database connection and exposes whether it was lost.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface ISurveyDatabaseConnectionChecker
  {
    bool CheckConnection(string projectId);
    bool LostConnection { get; }
  }
}
