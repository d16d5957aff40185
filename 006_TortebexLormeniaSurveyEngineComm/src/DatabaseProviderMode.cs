using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Database provider mode is essential to differentiate connections between different database types for the same external list on the same project 
    /// </summary>
    /// <remarks>
    /// Do not use this strategy if it is unambiguous, which database connection is used e.g. for Image, Grid and TreeGrid because this will always use Production cache which could lead to unexpected behavior.
    /// </remarks>    
    public class DatabaseProviderMode : IDatabaseProviderMode
    {
        /// <summary>
        /// ThreadStatic: each thread has its own instance, and a set on one thread is invisible to
        /// others. Creation is lazy in the getter because a field initializer would run only on the
        /// first thread.
        /// </summary>
        [System.ThreadStatic]
        private static IDatabaseProviderMode _databaseProviderMode;
        public static IDatabaseProviderMode Instance
        {
            get { return _databaseProviderMode ?? (_databaseProviderMode = new DatabaseProviderMode()); }
            set { _databaseProviderMode = value; }
        }

        /// <summary>
        /// Unlisted modes throw. Debug, DebugInmemory and DebugOnProductionData all use the Test
        /// cache.
        /// </summary>
        public CacheVariant GetCacheVariant(SurveyExecutionMode surveyExecutionMode)
        {
            switch (surveyExecutionMode)
            {
                case SurveyExecutionMode.Run:
                case SurveyExecutionMode.Capi:
                case SurveyExecutionMode.Respondent:
                case SurveyExecutionMode.PreCACI:
                case SurveyExecutionMode.LiveQuotaPass:
                    return CacheVariant.Production;
                case SurveyExecutionMode.Debug:
                case SurveyExecutionMode.DebugInmemory:
                    return CacheVariant.Test;
                case SurveyExecutionMode.ExternalQuickTest:
                    return CacheVariant.ExternalQuickTest;
                case SurveyExecutionMode.Preview:
                    return CacheVariant.Preview;
                case SurveyExecutionMode.QuickTest:
                    return CacheVariant.QuickTest;
                // Maps to Test, not Production, the same as Debug.
                case SurveyExecutionMode.DebugOnProductionData:
                    return CacheVariant.Test;
                case SurveyExecutionMode.SinglePage:
                    return CacheVariant.SinglePage;
            }
            throw new SurveyEngineException("Unsupported SurveyExecutionMode: " + surveyExecutionMode.ToString());
        }

        /// <summary>
        /// Delegates to SurveyExecutionModeFunctions rather than deriving the answer from
        /// GetCacheVariant.
        /// </summary>
        public bool IsInMemoryMode(SurveyExecutionMode surveyExecutionMode)
        {
            return SurveyExecutionModeFunctions.IsInMemoryMode(surveyExecutionMode);
        }

    }
}
