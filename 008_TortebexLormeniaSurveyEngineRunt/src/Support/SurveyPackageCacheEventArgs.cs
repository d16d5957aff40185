using System;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  /// <summary>
  /// Event Args for survey packages about to expire from the cache.
  /// </summary>
  public class SurveyPackageCacheEventArgs : EventArgs
  {
    private readonly CacheVariant _cacheVariant;
    private readonly string _projectId;

    /// <summary>
    /// Carries the project and cache variant of an entry that SurveyPackageCache.RemovedCallback
    /// saw expire.
    /// </summary>
    public SurveyPackageCacheEventArgs(string projectId, CacheVariant cacheVariant)
    {
      _projectId = projectId;
      _cacheVariant = cacheVariant;
    }

    public string ProjectId { get { return _projectId; } }

    public CacheVariant CacheVariant { get { return _cacheVariant; } }
  }
}
