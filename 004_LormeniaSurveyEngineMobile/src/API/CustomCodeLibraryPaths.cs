using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;

namespace Lormenia.SurveyEngine.Mobile.API
{
  /// <summary>
  /// Class providing the path of the custom code library folder
  /// </summary>
  public class CustomCodeLibraryPaths : PathsBase
  {
    public override string GetPath() => GetBasePath(isSource: false);
    /// <summary>
    /// The base path is always the provider's CustomCodeLibrary, whether or not isSource is set, so
    /// SetCurrentPathProvider must run first.
    /// </summary>
    protected override string GetBasePath(bool isSource) => SurveyEnginePathProvider.Current.CustomCodeLibrary;
    /// <summary>
    /// The bin folder is used only for project custom code that is not in source mode.
    /// </summary>
    protected override bool IsBinFolderUsedForCustomCode(bool isProjectCustomCode, bool isSource) => isProjectCustomCode && !isSource;
  }
}
