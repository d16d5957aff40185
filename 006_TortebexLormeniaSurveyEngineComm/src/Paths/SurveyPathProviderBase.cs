/*
 * Exposes survey path lookups through a public class by forwarding every call to the
 * ISurveyPathProvider given at construction. The overloads that take a cache variant or an
 * execution mode turn it into the three mode flags before forwarding, so the path rules live only
 * in the provider.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Paths
{
  using ExtensionMethods;

  /// <summary>
  /// Used as base class instead of <see cref="ISurveyPathProvider"/> since the interface
  /// must be internal but this class should be public since it has to be referenced from
  /// user code.
  /// </summary>
  public abstract class SurveyPathProviderBase
  {
    private readonly ISurveyPathProvider _pathProvider;

    protected SurveyPathProviderBase(ISurveyPathProvider pathProvider) 
    {
      _pathProvider = pathProvider;
    }

    /// <summary>
    /// All flags default to false, so callers may omit them.
    /// </summary>
    public string GetSurveysRootFolder(
      bool searchDeploymentServers = false,
      bool isTest = false,
      bool isProduction = false,
      bool isExternalQuickTest = false)
    {
      return _pathProvider.GetSurveysRootFolder(
        searchDeploymentServers,
        isTest,
        isProduction,
        isExternalQuickTest);
    }

    public string GetSurveyFolder(
      string projectId,
      bool searchDeploymentServers,
      bool isTest,
      bool isProduction,
      bool isExternalQuickTest)
    {
      return _pathProvider.GetSurveyFolder(
        projectId,
        searchDeploymentServers,
        isTest,
        isProduction,
        isExternalQuickTest);
    }

    public string GetSurveyFolder(string projectId, bool searchDeploymentServers, CacheVariant cacheVariant)
    {
      // Each flag is true only when the variant matches, so Test sets isTest alone. A variant
      // matching none of the three leaves all flags false.
      return GetSurveyFolder(
        projectId,
        searchDeploymentServers,
        isTest: cacheVariant == CacheVariant.Test,
        isProduction: cacheVariant == CacheVariant.Production,
        isExternalQuickTest: cacheVariant == CacheVariant.ExternalQuickTest);
    }

    public string GetSurveyFolder(
      string projectId,
      bool searchDeploymentServers,
      LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
    {
      // The execution mode is first mapped to a cache variant and then goes through the variant
      // overload.
      return GetSurveyFolder(projectId,
        searchDeploymentServers,
        DatabaseProviderMode.Instance.GetCacheVariant(surveyExecutionMode));
    }
  }
}
