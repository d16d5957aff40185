/*
 * Loads survey packages from files on disk into the shared survey engine cache. Unversioned
 * requests read the project's survey folder, searching deployment servers in external-respondent
 * mode. Their entry is cached with a dependency on one package file. Versioned requests first have
 * ISurveyInfoService write the package files into a temp folder, then build the entry and delete
 * the folder. Both paths share GetSurveyPackageCacheEntryByPath, which checks the cache, locks on
 * the key string and checks again before loading.
 */
using System.Diagnostics;
using System.IO;
using Lormenia.Configuration;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyPackageCacheEntryProvider
{
    internal class FileSurveyPackageCacheEntryProvider : ISurveyPackageCacheEntryProvider
    {
        public SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant)
        {
            var surveyPath = string.Empty;
            var lockObj = string.Empty;

            // Only ExternalRespondent mode searches deployment servers when locating the folder.
            var searchDeploymentServers = surveyExecutionMode == LormeniaConstants.SurveyExecutionMode.ExternalRespondent;
            GetSurveyPathLockObject(projectId, searchDeploymentServers, cacheVariant, ref surveyPath, ref lockObj);

            // A null version selects the unversioned, file-dependency branch below.
            return GetSurveyPackageCacheEntryByPath(projectId, surveyExecutionMode, cacheVariant, surveyPath, lockObj, null);
        }

        public SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, int packageVersion, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant)
        {
            var surveyPath = string.Empty;
            var lockObj = string.Empty;

            GetSurveyPathLockObject(projectId, packageVersion, cacheVariant, ref surveyPath, ref lockObj);
            return GetSurveyPackageCacheEntryByPath(projectId, surveyExecutionMode, cacheVariant, surveyPath, lockObj, packageVersion);
        }

        private static void GetSurveyPathLockObject(string projectId, bool searchDeploymentServers, CacheVariant cacheVariant, ref string surveyPath, ref string lockObj)
        {
            surveyPath = new SurveyPathProvider().GetSurveyFolder(projectId, searchDeploymentServers, cacheVariant);
            lockObj = SurveyPackageCache.GetLockObject(projectId, cacheVariant);
        }

        private static void GetSurveyPathLockObject(string projectId, int packageVersion, CacheVariant cacheVariant, ref string surveyPath, ref string lockObj)
        {
            // Versioned packages are unpacked into a per-project, per-version, per-variant temp folder, e.g.
            // temp\surveyversions\P1\4\<variant>.
            var baseFolder = LormeniaConfiguration.ConfirmData + @"\temp\surveyversions";
            var path = projectId + @"\" + packageVersion + @"\" + cacheVariant;
            surveyPath = baseFolder + @"\" + path;
            // Both folders are created before use so the package files can be written into
            // surveyPath.
            if (!Directory.Exists(baseFolder))
            {
                Directory.CreateDirectory(baseFolder);
            }
            if (!Directory.Exists(surveyPath))
            {
                Directory.CreateDirectory(surveyPath);
            }
            // The version is part of the key, so versions 3 and 4 of one project are cached
            // separately.
            lockObj = SurveyPackageCache.GetLockObject(projectId, cacheVariant, packageVersion.ToString());
        }

        private static SurveyPackageCacheEntry GetSurveyPackageCacheEntryByPath(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant, string surveyPath, string lockObj, int? packageVersion)
        {
            SurveyPackageCacheEntry retVal;
            var cache = ServiceLocator.Locator.GetService<ISurveyEngineCache>();

            // The CATI decision comes from the execution mode, not from the cached entry.
            var isCati = surveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati;

            if (cache[lockObj] == null)
            {
                lock (lockObj)
                {
                    if (cache[lockObj] == null)
                    {
                        // For a versioned package, the variant must map to a database type and the
                        // files must be written to surveyPath. Either failure returns null,
                        // leaving the lock and caching nothing.
                        if (packageVersion.HasValue)
                        {
                            var databaseType = CacheVariantFunctions.GetDatabaseTypeFromCacheVariant(cacheVariant);
                            if (!databaseType.HasValue)
                                return null;

                            // The last argument is true only for the PrepareCati variant.
                            var filesLoaded = ServiceLocator.Locator.GetService<ISurveyInfoService>().GetSurveyPackageFiles(projectId, packageVersion.Value, databaseType, surveyPath, cacheVariant == CacheVariant.PrepareCati);
                            if (!filesLoaded)
                                return null;
                        }

                        var stopwatch = Stopwatch.StartNew();

                        // The factory builds the entry from whatever files now sit in surveyPath.
                        retVal = SurveyPackageCacheEntryFactory.GetSurveyPackageCacheEntry(projectId, surveyPath, surveyExecutionMode, cacheVariant, lockObj);

                        if (packageVersion.HasValue)
                        {
                            // Versioned entries get no file dependency and no removal callback.
                            // The temp folder is deleted right after loading, so a later load of
                            // the same version writes the files again.
                            cache.Add(lockObj, retVal, null, null, LormeniaCfgSettings.SurveyPackageSlidingExpiration, CacheItemPriority.NotRemovable, null);
                            Directory.Delete(surveyPath, true);
                        }
                        else
                        {
                            // Unversioned entries depend on one package file, and changes to that
                            // file remove the entry through the cache dependency.
                            var cachedEntryFile = GetCacheDependencyFile(projectId, cacheVariant, surveyPath);
                            cache.Add(lockObj, retVal, new CacheDependency(cachedEntryFile), null, LormeniaCfgSettings.SurveyPackageSlidingExpiration, CacheItemPriority.NotRemovable,
                               SurveyPackageCache.RemovedCallback);
                        }
                        SurveyEnginePerformanceCounters.SurveyPackageLoaded(stopwatch.Elapsed);
                    }
                    else
                    {
                        retVal = (SurveyPackageCacheEntry)cache[lockObj];
                    }
                }
            }
            else
            {
                retVal = (SurveyPackageCacheEntry)cache[lockObj];
            }

            // The flag is set on hits as well as fresh loads, and only ever to true.
            if (isCati)
            {
                retVal.IsCati = true;
            }

            return retVal;
        }

        /// <summary>
        /// Checks survey.config first, then GeneratorCode.js, and otherwise returns the user-code
        /// assembly path without checking that it exists. For example, a folder holding only
        /// GeneratorCode.js yields that file.
        /// </summary>
        private static string GetCacheDependencyFile(string projectId, CacheVariant cacheVariant, string surveyPath)
        {
            // search for specific order of files and return as soon as the first file is found
            const string surveyConfigFile = "survey.config";
            const string generatorFile = "GeneratorCode.js";

            var projectConfigPath = Path.Combine(surveyPath, surveyConfigFile);
            if (File.Exists(projectConfigPath))
                return projectConfigPath;

            var generatedCodePath = Path.Combine(surveyPath, generatorFile);
            if (File.Exists(generatedCodePath))
                return generatedCodePath;

            var assemblyName = CacheVariantFunctions.UserCodeAssemblyName(projectId, cacheVariant);
            return Path.Combine(surveyPath, assemblyName + ".dll");
        }
    }
}
