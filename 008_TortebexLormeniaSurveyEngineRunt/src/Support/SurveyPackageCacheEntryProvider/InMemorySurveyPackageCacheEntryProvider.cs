/*
 * Looks up survey packages in the shared survey engine cache without loading anything. Both
 * overloads build the key through SurveyPackageCache.GetLockObject and return the stored entry, or
 * null when the key is missing or holds another type.
 */
using System.Globalization;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyPackageCacheEntryProvider
{
    public class InMemorySurveyPackageCacheEntryProvider : ISurveyPackageCacheEntryProvider
    {
        public SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant)
        {
            var lockObj = SurveyPackageCache.GetLockObject(projectId, cacheVariant);
            return Cache[lockObj] as SurveyPackageCacheEntry;
        }

        public SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, int packageVersion, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant)
        {
            // The version is formatted with the invariant culture, so the key text does not depend
            // on the thread's culture.
            var lockObj = SurveyPackageCache.GetLockObject(projectId, cacheVariant, packageVersion.ToString(CultureInfo.InvariantCulture));
            return Cache[lockObj] as SurveyPackageCacheEntry;
        }

        /// <summary>
        /// The cache is resolved through the service locator on every access.
        /// </summary>
        private static ISurveyEngineCache Cache
        {
            get { return ServiceLocator.Locator.GetService<ISurveyEngineCache>(); }
        }
    }
}
