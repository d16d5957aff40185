/*
 * Resolves the root surveys folder, or one project's folder, from deployment search, test,
 * production and quick-test flags.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Paths
{
  public interface ISurveyPathProvider
  {
    string GetSurveysRootFolder(bool searchDeploymentServers, bool isTest, bool isProduction, bool isExternalQuickTest);
    string GetSurveyFolder(string projectId, bool searchDeploymentServers, bool isTest, bool isProduction, bool isExternalQuickTest);
  }
}
