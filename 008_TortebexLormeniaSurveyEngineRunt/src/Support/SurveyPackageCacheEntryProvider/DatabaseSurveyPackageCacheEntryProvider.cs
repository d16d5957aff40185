/*
 * Loads survey packages for a project from the database into the shared survey engine cache, keyed
 * by a lock-object string that also serves as the monitor during loading. Callers either pass a
 * package version or let the unversioned overload choose one. For PrepareCati, and for Primary or
 * Secondary when the project's database qualifies, it uses the last package version, with 0
 * meaning none. Each path first resolves a folder and a cache key, creating the folder if it is
 * missing. GetSurveyPackageCacheEntryByPath then returns the cached entry or builds one from the
 * database.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyPackageCacheEntryProvider
{
    internal class DatabaseSurveyPackageCacheEntryProvider : ISurveyPackageCacheEntryProvider
    {
        /// <summary>
        /// The versioned overload passes the given version straight through to the folder, the key
        /// and the load.
        /// </summary>
        public SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, int packageVersion, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant)
        {
            var surveyPath = string.Empty;
            var lockObj = string.Empty;

            GetSurveyPathLockObject(projectId, packageVersion, cacheVariant, ref surveyPath, ref lockObj);
            return GetSurveyPackageCacheEntryByPath(projectId, surveyExecutionMode, cacheVariant, surveyPath, lockObj, packageVersion);
        }

        public SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant)
        {
            var surveyPath = string.Empty;
            var lockObj = string.Empty;
            // -1 marks "no version" and is turned into null when the entry is loaded.
            var version = -1;
            var service = ServiceLocator.Locator.GetService<ISurveyInfoService>();

            switch (cacheVariant)
            {
                case CacheVariant.PrepareCati:
                    version = service.GetLastSurveyPackageVersion(projectId, cacheVariant);
                    // A last version of 0 means the project has no package versions, so the
                    // unversioned folder and key are used instead.
                    if (version == 0)
                    {
                        version = -1;
                        GetSurveyPathLockObject(projectId, cacheVariant, ref surveyPath, ref lockObj);
                    }
                    else
                    {
                        GetSurveyPathLockObject(projectId, version, cacheVariant, ref surveyPath, ref lockObj);
                    }
                    break;

                case CacheVariant.Primary:
                case CacheVariant.Secondary:
                    // Primary and Secondary use versioned packages only when
                    // IsDeployedAfterDbDeploymentEnabled holds; otherwise they load unversioned.
                    if (IsDeployedAfterDbDeploymentEnabled(projectId, cacheVariant))
                    {
                        version = service.GetLastSurveyPackageVersion(projectId, cacheVariant);
                        if (version == 0)
                        {
                            version = -1;
                            GetSurveyPathLockObject(projectId, cacheVariant, ref surveyPath, ref lockObj);
                        }
                        else
                        {
                            GetSurveyPathLockObject(projectId, version, cacheVariant, ref surveyPath, ref lockObj);
                        }
                    }
                    else
                    {
                        GetSurveyPathLockObject(projectId, cacheVariant, ref surveyPath, ref lockObj);
                    }
                    break;

                // These variants resolve no folder, so surveyPath stays empty for the database
                // load and the version stays -1.
                default:
                    // data center or external respondent or cati secondary
                    lockObj = SurveyPackageCache.GetLockObject(projectId, cacheVariant);
                    break;
            }

            // Example: last version 5 passes 5, while a project with last version 0 passes null.
            return GetSurveyPackageCacheEntryByPath(projectId, surveyExecutionMode, cacheVariant, surveyPath, lockObj, version == -1 ? (int?)null : version);
        }

        /// <summary>
        /// Unversioned helper: the folder comes from SurveyPathProvider without searching
        /// deployment servers and is created if it is absent. The key depends on project and
        /// variant.
        /// </summary>
        private static void GetSurveyPathLockObject(string projectId, CacheVariant cacheVariant, ref string surveyPath, ref string lockObj)
        {
            surveyPath = new SurveyPathProvider().GetSurveyFolder(projectId, false, cacheVariant);

            if (!Directory.Exists(surveyPath))
            {
                Directory.CreateDirectory(surveyPath);
            }

            lockObj = SurveyPackageCache.GetLockObject(projectId, cacheVariant);
        }

        private static void GetSurveyPathLockObject(string projectId, int packageVersion, CacheVariant cacheVariant, ref string surveyPath, ref string lockObj)
        {
            surveyPath = new SurveyPathProvider().GetSurveyFolder(projectId, false, cacheVariant);
            var lastVersion = ServiceLocator.Locator.GetService<ISurveyInfoService>().GetLastSurveyPackageVersion(projectId, cacheVariant);
            // The latest version uses the variant's base folder, and older versions get a numbered
            // subfolder. For example, version 3 while the last is 5 maps to <folder>\3, and
            // version 5 maps to <folder>.
            if (packageVersion != lastVersion)
            {
                surveyPath = Path.Combine(surveyPath, packageVersion.ToString());
            }

            if (!Directory.Exists(surveyPath))
            {
                Directory.CreateDirectory(surveyPath);
            }
            // The versioned key also takes the version string, so different versions of one
            // project get separate keys.
            lockObj = SurveyPackageCache.GetLockObject(projectId, cacheVariant, packageVersion.ToString());
        }

        /// <summary>
        /// Double-checked loading: the cache is read first without a lock, then re-read inside
        /// lock(lockObj) before loading from the database. This stops threads that share the lock
        /// from building the same entry twice.
        /// </summary>
        private static SurveyPackageCacheEntry GetSurveyPackageCacheEntryByPath(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant, string surveyPath, string lockObj, int? packageVersion)
        {
            SurveyPackageCacheEntry retVal;
            var cache = ServiceLocator.Locator.GetService<ISurveyEngineCache>();
            if (cache[lockObj] == null)
            {
                lock (lockObj)
                {
                    if (cache[lockObj] == null)
                    {
                        Stopwatch stopwatch = Stopwatch.StartNew();

                        retVal = SurveyPackageCacheEntryFactory.GetSurveyPackageCacheEntryFromDb(projectId, surveyPath, surveyExecutionMode, cacheVariant, lockObj, packageVersion);

                        if (TraceSwitches.SurveyPackageCacheSwitch.Enabled)
                            Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "GetSurveyPackageCacheEntryByPath({0}, {1}, {2}, {3}, {4})", projectId, cacheVariant, surveyPath, lockObj, packageVersion), "SurveyPackageCache");

                        // A null load is returned without caching, so the next call tries the
                        // database again.
                        if (retVal == null)
                        {
                            return null;
                        }

                        // The entry records its own key and is cached with the configured sliding
                        // expiration, NotRemovable priority and the shared removal callback.
                        retVal.CacheKey = lockObj;
                        cache.Add(lockObj, retVal, null, null, LormeniaCfgSettings.SurveyPackageSlidingExpiration, CacheItemPriority.NotRemovable,
                            SurveyPackageCache.RemovedCallback);
                        // Load time is reported to the performance counters only for fresh loads,
                        // not for cache hits.
                        SurveyEnginePerformanceCounters.SurveyPackageLoaded(stopwatch.Elapsed);

                        return retVal;
                    }
                    // Another thread filled the cache between the two checks.
                    retVal = (SurveyPackageCacheEntry)cache[lockObj];
                }
            }
            else
            {
                retVal = (SurveyPackageCacheEntry)cache[lockObj];
            }

            return retVal;
        }

        private static bool IsDeployedAfterDbDeploymentEnabled(string projectId, CacheVariant cacheVariant)
        {
            // The variant must map to a database type, because .Value throws
            // InvalidOperationException when it does not.
            var dbType = CacheVariantFunctions.GetDatabaseTypeFromCacheVariant(cacheVariant).Value;
            var service = ServiceLocator.Locator.GetService<ISurveyInfoService>();
            var databaseFormatType = service.GetDatabaseFormatType(projectId, dbType);
            var dbVersion = service.GetDBVersion(projectId, dbType);
            // Example: a Revision database at version 114 returns false and one at 115 returns
            // true. A MemoryDatabase needs at least 6, and any other format returns false.
            switch (databaseFormatType)
            {
                case DatabaseFormatType.Revision:
                    return dbVersion >= 115;
                case DatabaseFormatType.MemoryDatabase:
                    return dbVersion >= 6;
                default:
                    return false;
            }
        }
    }
}
