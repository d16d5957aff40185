namespace Tortebex.Lormenia.SurveyEngine.Common.Paths
{
  using System.IO;
  using Lormenia.Core.Common;
  
  /// <summary>
  /// Path provider to use when a path is specified to <see cref="LormeniaCfgSettings.SharedSurveyDeploymentPath"/>.
  /// All paths lead to this path.
  /// </summary>
  public class SharedFolderSurveyPathProvider : ISurveyPathProvider
  {
    /// <summary>
    /// Every mode and search flag shares the one configured root.
    /// </summary>
    public string GetSurveysRootFolder(
      bool searchDeploymentServers,
      bool isTest,
      bool isProduction,
      bool isExternalQuickTest) =>
      LormeniaCfgSettings.SharedSurveyDeploymentPath;

    public string GetSurveyFolder(
      string projectId,
      bool searchDeploymentServers,
      bool isTest,
      bool isProduction,
      bool isExternalQuickTest)
    {
      // Modes still split into separate subfolders under the shared root, for example wi/p1/ and
      // witest/p1/.
      return Path.Combine(GetSurveysRootFolder(
          searchDeploymentServers,
          isTest,
          isProduction,
          isExternalQuickTest),
        GetDeploymentFolderName(isTest, isExternalQuickTest),
        $"{projectId}{Path.DirectorySeparatorChar}");
    }

    /// <summary>
    /// Gets the name of the surveys root folder based on given modes.
    /// Only one of the inputs can be true.
    /// </summary>
    private string GetDeploymentFolderName(bool isTest, bool isExternalQuickTest)
    {
      // Uses the same rule as DefaultSurveyPathProvider: external quick test first, otherwise
      // witest or wi.
      if (isExternalQuickTest)
      {
        return @"wiExternalQuickTest";
      }
      return isTest ? @"witest" : @"wi";
    }
  }
}
