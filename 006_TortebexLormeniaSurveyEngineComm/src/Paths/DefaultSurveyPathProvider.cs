namespace Tortebex.Lormenia.SurveyEngine.Common.Paths
{
  using System.IO;
  using System.Linq;
  using global::Lormenia.Configuration;
  using ExtensionMethods;

  /// <summary>
  /// Default path provider used in Lormenia.
  /// </summary>
  public class DefaultSurveyPathProvider : ISurveyPathProvider
  {
    //surveys root path
    //in folder know due to versions i.e. wiTest
    //with subfolder as project ID
    public string GetSurveysRootFolder(
      bool searchDeploymentServers,
      bool isTest,
      bool isProduction,
      bool isExternalQuickTest)
    {
      // Takes the first configured server that has a root path and whose role matches a requested
      // mode. When several match, server order decides.
      if (searchDeploymentServers)
      {
        var servers = LormeniaConfiguration.LormeniaServers.Where(
          server => !string.IsNullOrEmpty(server.GetRootPath()));

        foreach (var server in servers)
        {
          var isAuthoring = isTest && server.IsAuthoringServer();
          var isDeployment = isProduction && server.IsDeploymentServer();
          var isExternalQuickTestServer = isExternalQuickTest &&
                                          server.IsExternalQuickTestServer();
          if (isAuthoring || isDeployment || isExternalQuickTestServer)
          {
            // The surveys folder sits beside the server root, one level up.
            return Path.Combine(server.GetRootPath(), @"..\surveys\");
          }
        }

        // Thrown when no server matches, including when every mode flag is false.
        throw new Exceptions.SurveyEngineException(Resources.ExceptionResourceReader.GetExceptionText(
                "USERCODE_PROVIDER_UNABLE_TO_FIND_DEPLOYMENT_SERVER"));
      }
      else
      {
        // Without a server search, the mode flags are ignored here and only pick the subfolder in
        // GetSurveyFolder.
        return Path.Combine(LormeniaConfiguration.ConfirmData, "surveys");
      }
    }

    public string GetSurveyFolder(
      string projectId,
      bool searchDeploymentServers,
      bool isTest,
      bool isProduction,
      bool isExternalQuickTest)
    {
      // For example, root R with isTest true and project "p1" gives R/witest/p1/, ending in a
      // separator.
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
      // External quick test takes priority over isTest. Production and no mode both give "wi".
      if (isExternalQuickTest)
      {
        return @"wiExternalQuickTest";
      }
      return isTest ? @"witest" : @"wi";
    }
  }
}
