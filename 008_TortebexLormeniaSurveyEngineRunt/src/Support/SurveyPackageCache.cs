/*
 * Resolves, stores and evicts survey package cache entries in a shared engine cache obtained from
 * the service locator, keyed by interned strings ending in "_cachelock". Reads pick a provider on
 * each call: an explicitly set one, or else an in-memory, database or file provider chosen from
 * the cache variant and configuration, and that provider loads the entry. Writes accept only
 * in-memory entries and register RemovedCallback, which updates performance counters and raises
 * SurveyPackageExpired when an entry is removed as expired. The static provider field and the
 * cache are shared by every caller.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyPackageCacheEntryProvider;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  public static class SurveyPackageCache
  {
    #region fields and properties

    /// <summary>
    /// When set, this provider overrides variant-based selection for every later call in the
    /// process; null means a provider is chosen on each call.
    /// </summary>
    private static ISurveyPackageCacheEntryProvider _surveyPackageCacheEntryProvider;

    public static void SetSurveyPackageCacheEntryProvider(ISurveyPackageCacheEntryProvider surveyPackageCacheEntryProvider)
    {
      _surveyPackageCacheEntryProvider = surveyPackageCacheEntryProvider;
    }

    /// <summary>
    /// The order matters: an explicit provider wins, then in-memory variants, then the database
    /// deployment setting, with the file provider as the fallback; the fallback providers are
    /// created anew on each call.
    /// </summary>
    private static ISurveyPackageCacheEntryProvider GetSurveyPackageCacheEntryProvider(CacheVariant cacheVariant)
    {
      if (_surveyPackageCacheEntryProvider != null)
        return _surveyPackageCacheEntryProvider;

      if (cacheVariant.IsInMemory())
        return new InMemorySurveyPackageCacheEntryProvider();

      if (LormeniaCfgSettings.SurveyDeploymentThroughDatabase)
        return new DatabaseSurveyPackageCacheEntryProvider();

      return new FileSurveyPackageCacheEntryProvider();
    }

    public static event SurveyPackageCacheEventHandler SurveyPackageExpired;
    #endregion

    #region Methods

    /// <summary>
    /// Loads the default entry for the project and mode, then may swap in a specific package
    /// version named by the current form.
    /// </summary>
    public static SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
    {
      if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
        Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "GetSurveyPackageCacheEntry({0}, {1})", projectId, surveyExecutionMode), "SurveyPackageCache");

      var cacheVariant = DatabaseProviderMode.Instance.GetCacheVariant(surveyExecutionMode);
      var surveyPackageCacheEntryProvider = GetSurveyPackageCacheEntryProvider(cacheVariant);

      var surveyPackageCacheEntry = surveyPackageCacheEntryProvider.GetSurveyPackageCacheEntry(projectId, surveyExecutionMode, cacheVariant);

      var formInfo = FormInfoProvider.CurrentFormInfo;
      // Version substitution applies only to packages in optimized database format that do not
      // enforce their version; a null entry is returned unchanged.
      if (surveyPackageCacheEntry != null && surveyPackageCacheEntry.SurveyPackage.SurveyInfo.OptimizedDatabaseFormat && ! surveyPackageCacheEntry.SurveyPackage.SurveyInfo.EnforceVersion)
      {
        // A missing form info, or a form without a package version, leaves the default entry in
        // place.
        var packageVersion = formInfo?.SurveyPackageVersion;
        if (packageVersion != null)
        {
          if (surveyPackageCacheEntry.SurveyPackage.Version != packageVersion)
          {
            if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
              Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "GetSurveyPackageCacheEntry({0}, {1}, {2})", projectId, packageVersion, surveyExecutionMode), "SurveyPackageCache");

            // For example, a cached version 5 and a form version 3 request version 3; if that
            // entry is null or not initialized, the version-5 entry is still returned.
            var hotfixPackage = surveyPackageCacheEntryProvider.GetSurveyPackageCacheEntry(projectId, packageVersion.Value, surveyExecutionMode, cacheVariant);
            if (hotfixPackage != null && hotfixPackage.IsInitialized)
              surveyPackageCacheEntry = hotfixPackage;
          }
        }
      }

      return surveyPackageCacheEntry;
    }

    /// <summary>
    /// Does the same lookup as GetSurveyPackageCacheEntry but without the form-driven version
    /// substitution, so it returns the provider's default entry.
    /// </summary>
    public static SurveyPackageCacheEntry GetLatestSurveyPackageCacheEntry(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
    {
      if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
        Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "GetLatestSurveyPackageCacheEntry({0}, {1})", projectId, surveyExecutionMode), "SurveyPackageCache");

      var cacheVariant = DatabaseProviderMode.Instance.GetCacheVariant(surveyExecutionMode);
      var surveyPackageCacheEntryProvider = GetSurveyPackageCacheEntryProvider(cacheVariant);

      return surveyPackageCacheEntryProvider.GetSurveyPackageCacheEntry(projectId, surveyExecutionMode, cacheVariant);
    }

    public static string GetLockObject(string projectId, CacheVariant cacheVariant)
    {
      // The unversioned key is the versioned key built with an empty version.
      return GetLockObject(projectId, cacheVariant, string.Empty);
    }

    public static string GetLockObject(string projectId, CacheVariant cacheVariant, string packageVersion)
    {
      // Interning makes equal keys the same string instance, so callers can lock on the result as
      // well as use it as a cache key; for project "P1" and version "3" the key is "P1", the
      // variant's text, "3" and "_cachelock" joined together.
      return string.Intern(projectId + cacheVariant + packageVersion + "_cachelock");
    }

    public static void RemovedCallback(string key, object val, CacheItemRemovedReason reason)
    {
      // Keys without the "_cachelock" suffix are ignored, so the unload counter moves only for
      // survey package entries; it moves on every removal reason, while the event fires only on
      // expiry.
      if(!key.EndsWith("_cachelock"))
        return;
      SurveyEnginePerformanceCounters.SurveyPackageUnloaded();

      var cacheEntry = val as SurveyPackageCacheEntry;

      if (cacheEntry != null)
      {
        if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
          Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "RemovedCallback(key:{0}, projectid:{1}, cacheVariant:{2}, reason:{3})", key, cacheEntry.ProjectId, cacheEntry.CacheVariant, reason), "SurveyPackageCache");

        if (reason == CacheItemRemovedReason.Expired && SurveyPackageExpired != null)
          SurveyPackageExpired(typeof (SurveyPackageCache), new SurveyPackageCacheEventArgs(cacheEntry.ProjectId, cacheEntry.CacheVariant));
      }
    }

    public static SurveyPackageCacheEntry[] GetLoadedSurveyPackages()
    {
      var entries = new System.Collections.Generic.List<SurveyPackageCacheEntry>();
      // Only string-keyed pairs with the suffix are collected, and their values are cast, so any
      // such key must hold a SurveyPackageCacheEntry.
      foreach (object item in Cache)
      {
        if (item is System.Collections.Generic.KeyValuePair<string, object>)
        {
          var cacheItem = (System.Collections.Generic.KeyValuePair<string, object>)item;
          string entryKey = cacheItem.Key;
          if (entryKey != null && entryKey.EndsWith("_cachelock"))
            entries.Add((SurveyPackageCacheEntry)cacheItem.Value);
        }
      }
      return entries.ToArray();
    }

    public static bool ContainsSurveyPackage(string projectId, CacheVariant cacheVariant)
    {
      if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
        Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "ContainsSurveyPackage({0}, {1})", projectId, cacheVariant), "SurveyPackageCache");

      // Checks only the unversioned key, so entries added under a versioned key through the
      // two-argument Add are not found here.
      var lockObj = GetLockObject(projectId, cacheVariant);

      return Cache[lockObj] != null;
    }

    public static SurveyPackageCacheEntry RemoveSurveyPackageCacheEntry(string projectId, CacheVariant cacheVariant)
    {
      if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
        Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "RemoveSurveyPackageCacheEntry({0}, {1})", projectId, cacheVariant), "SurveyPackageCache");

      var lockObj = GetLockObject(projectId, cacheVariant);

      // Returns null when nothing was stored under the key or the stored value is not an entry.
      return Cache.Remove(lockObj) as SurveyPackageCacheEntry;
    }

    public static string AddSurveyPackageCacheEntry(SurveyPackageCacheEntry surveyPackageCacheEntry)
    {
      var lockObj = GetLockObject(surveyPackageCacheEntry.ProjectId, surveyPackageCacheEntry.CacheVariant);

      return AddSurveyPackageCacheEntry(surveyPackageCacheEntry, lockObj);
    }

    /// <summary>
    /// The caller-supplied key lets an entry be stored under a versioned key; the same key is
    /// returned for later lookup or removal.
    /// </summary>
    public static string AddSurveyPackageCacheEntry(SurveyPackageCacheEntry surveyPackageCacheEntry, string lockObj)
    {
      if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
        Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "AddSurveyPackageCacheEntry({0}, {1})", surveyPackageCacheEntry.ProjectId, surveyPackageCacheEntry.CacheVariant), "SurveyPackageCache");

      // Entries whose variant is not in-memory are rejected with an exception before anything is
      // inserted.
      if (!surveyPackageCacheEntry.IsInMemorySurveyPackage)
        throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("SURVEY_PACKAGE_CACHE_IN_MEMORY_SURVEY_PACKAGES_ONLY"));

      // No dependency or absolute expiry is given; the configured sliding expiration and
      // NotRemovable priority are passed, and RemovedCallback runs when the item leaves the cache.
      Cache.Insert(lockObj, surveyPackageCacheEntry, (CacheDependency)null, (DateTime?)null, LormeniaCfgSettings.SurveyPackageSlidingExpiration, CacheItemPriority.NotRemovable, RemovedCallback);
      SurveyEnginePerformanceCounters.SurveyPackageLoaded();

      return lockObj;
    }

    /// <summary>
    /// Resolved from the service locator on every access instead of being held in a field.
    /// </summary>
    private static Util.Caching.ISurveyEngineCache Cache
    {
      get { return Common.ServiceLocator.Locator.GetService<Util.Caching.ISurveyEngineCache>(); }
    }

    #endregion
  }
}
