/*
 * Builds survey package cache entries in three ways: from a package file already in the survey
 * folder, from a folder refreshed through the survey info service when the local package is
 * missing or the wrong version, or from a package object held in memory. The two folder-based
 * paths finish the same way. They set the cache key and then look up the database version. That
 * lookup reads the survey info and config that Initialize has loaded, so it must come after
 * initialization.
 */
using System.IO;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
  public static class SurveyPackageCacheEntryFactory
  {
    /// <summary>
    /// Name of the package file that Initialize reads from the survey folder and whose presence
    /// decides whether a download is needed.
    /// </summary>
    private const string SurveyPackageFilename = "SurveyPackage.bin";

    public static SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, string surveyPath, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant, string cacheKey)
    {
      var surveyPackageCacheEntry = new SurveyPackageCacheEntry();
      surveyPackageCacheEntry.Initialize(projectId, surveyPath, SurveyPackageFilename, cacheVariant, surveyExecutionMode);

      surveyPackageCacheEntry.CacheKey = cacheKey;
      // Must follow Initialize, because GetDbVersion reads SurveyPackage and SurveyConfig from the
      // initialized entry.
      surveyPackageCacheEntry.DbVersion = GetDbVersion(surveyPackageCacheEntry, projectId, surveyExecutionMode, cacheVariant);

      return surveyPackageCacheEntry;
    }

    private static int? GetDbVersion(SurveyPackageCacheEntry surveyPackageCacheEntry, string projectId,
      LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant)
    {
      // Returns null in in-memory mode, or when the cache variant maps to no database type.
      if (!DatabaseProviderMode.Instance.IsInMemoryMode(surveyExecutionMode))
      {
        var databaseType = CacheVariantFunctions.GetDatabaseTypeFromCacheVariant(cacheVariant);

        if (databaseType != null)
        {
          var surveyInfo = surveyPackageCacheEntry.SurveyPackage.SurveyInfo;
          // The null check above allows the nullable database type to be cast to its value.
          return ServiceLocator.Locator.GetService<ISurveyInfoService>().GetDbVersion(projectId, (LormeniaConstants.DatabaseType)databaseType, surveyPackageCacheEntry.SurveyConfig.SqlServer,
            surveyInfo.DatabaseName, surveyInfo.ReusableDBSupport, surveyInfo.OptimizedDatabaseFormat);
        }
      }

      return null;
    }

    public static SurveyPackageCacheEntry GetSurveyPackageCacheEntryFromDb(string projectId, string surveyPath, LormeniaConstants.SurveyExecutionMode surveyExecutionMode,
      CacheVariant cacheVariant, string cacheKey, int? packageVersion)
    {
      var surveyPackageCacheEntry = new SurveyPackageCacheEntry();

      // Initializes only when the file exists; otherwise IsInitialized stays false and the files
      // are fetched below.
      if (File.Exists(Path.Combine(surveyPath, SurveyPackageFilename)))
        surveyPackageCacheEntry.Initialize(projectId, surveyPath, SurveyPackageFilename, cacheVariant, surveyExecutionMode);

      // Example: a requested version of 5 with a local package at version 4 triggers a fetch. With
      // no requested version, any local package is kept.
      if (!surveyPackageCacheEntry.IsInitialized || (packageVersion.HasValue && surveyPackageCacheEntry.SurveyPackage.Version != packageVersion))
      {
        var databaseType = CacheVariantFunctions.GetDatabaseTypeFromCacheVariant(cacheVariant);
        {
          var surveyInfoService = ServiceLocator.Locator.GetService<ISurveyInfoService>();
          // An unversioned load fetches the latest package: that is the one the unversioned folder holds.
          if (
          surveyInfoService
            .GetSurveyPackageFiles(projectId, packageVersion ?? surveyInfoService.GetLastSurveyPackageVersion(projectId, cacheVariant), databaseType, surveyPath, cacheVariant == CacheVariant.DatabaseOffline))
          {
            surveyPackageCacheEntry.Initialize(projectId, surveyPath, SurveyPackageFilename, cacheVariant, surveyExecutionMode);
          }
          else
          {
            // Returns null when the files could not be fetched, so callers must handle a missing
            // entry.
            return null;
          }
        }
      }

      surveyPackageCacheEntry.CacheKey = cacheKey;
      surveyPackageCacheEntry.DbVersion = GetDbVersion(surveyPackageCacheEntry, projectId, surveyExecutionMode, cacheVariant);

      return surveyPackageCacheEntry;
    }

    public static SurveyPackageCacheEntry GetSurveyPackageCacheEntryForInMemorySurvey(string projectId, SurveyPackage surveyPackage, CacheVariant cacheVariant)
    {
      var surveyPackageCacheEntry = new SurveyPackageCacheEntry();
      // Leaves CacheKey and DbVersion unset, unlike the folder-based paths.
      surveyPackageCacheEntry.Initialize(projectId, surveyPackage, cacheVariant);
      return surveyPackageCacheEntry;
    }
  }
}
