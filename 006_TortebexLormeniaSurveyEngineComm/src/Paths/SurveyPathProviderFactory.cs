namespace Tortebex.Lormenia.SurveyEngine.Common.Paths
{
  using Lormenia.Core.Common;

  /// <summary>
  /// Factory to create the correct <see cref="ISurveyPathProvider"/>
  /// depending on <see cref="LormeniaCfgSettings.SharedSurveyDeploymentPath"/>.
  /// </summary>
  public static class SurveyPathProviderFactory
  {
    /// <summary>
    /// Reads the setting on each call, so a path set later applies to providers created afterwards.
    /// A new provider is returned every time.
    /// </summary>
    public static ISurveyPathProvider Create()
    {
      // If this multi-tenant path is set, use it for all surveys
      if (!string.IsNullOrEmpty(LormeniaCfgSettings.SharedSurveyDeploymentPath))
      {
        return new SharedFolderSurveyPathProvider();
      }

      return new DefaultSurveyPathProvider();
    }
  }
}
