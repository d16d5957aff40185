/*
 * Supplies survey package cache entries. A cache hit returns the stored entry; a miss first
 * removes every package that SurveyPackageCache lists as loaded, then builds a new entry from the
 * project's folder and stores it. Entries live in the engine cache taken from the service locator,
 * keyed by the lock object that SurveyPackageCache gives for the project and cache variant.
 */
using System.IO;
using Lormenia.SurveyEngine.Mobile.API;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyPackageCacheEntryProvider;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Runtime = Tortebex.Lormenia.SurveyEngine.Runtime;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class PackageCacheEntryProvider : ISurveyPackageCacheEntryProvider
    {
        public Runtime.Support.SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId,
                                                                          SurveyExecutionMode surveyExecutionMode,
                                                                          CacheVariant cacheVariant)
        {
            // This lock object serves as the key for both the Cache read and the insert below.
            var lockObject = Runtime.Support.SurveyPackageCache.GetLockObject(projectId, cacheVariant);

            if (Runtime.Support.SurveyPackageCache.ContainsSurveyPackage(projectId, cacheVariant))
                return (Runtime.Support.SurveyPackageCacheEntry) Cache.Get(lockObject);

            // Clearing happens before the new entry is built and covers every loaded package,
            // including other variants of the same project.
            ClearSurveyPackageCache();

            // The factory receives the project folder with a directory separator appended at the
            // end.
            var projectPath = SurveyEnginePathProvider.Current.GetProjectPath(projectId) + Path.DirectorySeparatorChar;

            var newEntry = Runtime.Support.SurveyPackageCacheEntryFactory.GetSurveyPackageCacheEntry(projectId,
                                                                                            projectPath,
                                                                                            surveyExecutionMode,
                                                                                            cacheVariant,
                                                                                            string.Empty);

            Cache.Insert(lockObject, newEntry, null, null, null);

            return newEntry;
        }

        public Runtime.Support.SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, int packageVersion,
                                                                          SurveyExecutionMode surveyExecutionMode,
                                                                          CacheVariant cacheVariant)
        {
            // Forwards to the overload above, so the entry returned is the one for the given
            // project and cache variant, whatever package version is passed.
            return GetSurveyPackageCacheEntry(projectId, surveyExecutionMode, cacheVariant);
        }

        private void ClearSurveyPackageCache()
        {
            foreach (Runtime.Support.SurveyPackageCacheEntry enumerator in Runtime.Support.SurveyPackageCache.GetLoadedSurveyPackages())
            {
                Runtime.Support.SurveyPackageCache.RemoveSurveyPackageCacheEntry(enumerator.ProjectId, enumerator.CacheVariant);
            }
        }

        /// <summary>
        /// Looked up through the service locator on each access, not held in a field.
        /// </summary>
        private static Runtime.Util.Caching.ISurveyEngineCache Cache
        {
            get { return ServiceLocator.Locator.GetService<Runtime.Util.Caching.ISurveyEngineCache>(); }
        }
    }
}
