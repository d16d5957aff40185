/*
 * Clears the survey engine's caches on request. Per project, it drops the production and test
 * survey package entries and the cached generated client script. It separately clears language
 * info, resources and responses. The engine cache is resolved once at construction through the
 * service locator, so that service must be registered before an instance is made. The other caches
 * are reached through static members or locator lookups at call time.
 */
using System.IO;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Lormenia.SurveyEngine.Mobile.API
{
  public class SurveyEngineCacheManager
  {
    private readonly ISurveyEngineCache _surveyEngineCache;

    public SurveyEngineCacheManager()
    {
      _surveyEngineCache = ServiceLocator.Locator.GetService<ISurveyEngineCache>();
    }

    public void ClearProjectCache(string projectId)
    {
      // Remove SurveyPackage and JS Code:
      if (SurveyPackageCache.ContainsSurveyPackage(projectId, CacheVariant.Production))
      {
        SurveyPackageCache.RemoveSurveyPackageCacheEntry(projectId, CacheVariant.Production);
      }

      if (SurveyPackageCache.ContainsSurveyPackage(projectId, CacheVariant.Test))
      {
        SurveyPackageCache.RemoveSurveyPackageCacheEntry(projectId, CacheVariant.Test);
      }

      // Remove Client JS
      var clientJsPath = Path.Combine(SurveyEnginePathProvider.Current.GetProjectPath(projectId), "GeneratorCode.js");

      // The key is the project folder path joined with the script file name, and it is checked
      // first so that a missing entry is left alone.
      if (_surveyEngineCache.Get(clientJsPath) != null)
        _surveyEngineCache.Remove(clientJsPath);
    }

    public void ClearLanguageInfo()
    {
      // Remove language info
      ServiceLocator.Locator.GetService<ILanguageService>().Clear();
    }

    public void ClearResourceCache()
    {
      // Remove all resources in the resource cache
      ResourceCache.Clear();
    }

    public void ClearMobileLayoutCache()
    {
    }

    public void ClearScriptCodeLanguages()
    {
    }

    public void ClearResponsesCache()
    {
      ResponseCacheService.Instance.Clear();
    }
  }
}
