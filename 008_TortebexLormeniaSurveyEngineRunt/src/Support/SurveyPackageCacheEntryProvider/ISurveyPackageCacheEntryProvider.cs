namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyPackageCacheEntryProvider
{
    using Tortebex.Lormenia.SurveyEngine.Common;

    /// <summary>
    /// Provides the entity that represents cache configuration for a specific project revision.
    /// </summary>
    public interface ISurveyPackageCacheEntryProvider
    {
        /// <summary>
        /// Gets the cache entry for the survey package according to passed variant and execution modes.
        /// </summary>
        /// <param name="projectId">The project for which to extract the cache entry.</param>
        /// <param name="surveyExecutionMode">The <see cref="LormeniaConstants.SurveyExecutionMode">execution mode</see>.</param>
        /// <param name="cacheVariant">The <see cref="CacheVariant">cache variant</see>.</param>
        /// <returns>The cache entry to be used for the specific project revision.</returns>
        SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant);

        /// <summary>
        /// Gets the cache entry for the survey package according to passed variant and execution modes.
        /// </summary>
        /// <param name="projectId">The project for which to extract the cache entry.</param>
        /// <param name="packageVersion">Package version.</param>
        /// <param name="surveyExecutionMode">The <see cref="LormeniaConstants.SurveyExecutionMode">execution mode</see>.</param>
        /// <param name="cacheVariant">The <see cref="CacheVariant">cache variant</see>.</param>
        /// <returns>The cache entry to be used for the specific project revision.</returns>
        SurveyPackageCacheEntry GetSurveyPackageCacheEntry(string projectId, int packageVersion, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, CacheVariant cacheVariant);
    }
}
