/*
 * Answers survey database and package queries with fixed values: format None, database version 0,
 * last package version 0, and success for fetching package files.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySurveyInfoService : ISurveyInfoService
    {
        public DatabaseFormatType GetDatabaseFormatType(string projectId, DatabaseType databaseType)
        {
            return DatabaseFormatType.None;
        }

        public int GetDBVersion(string projectId, DatabaseType databaseType)
        {
            return 0;
        }

        public int GetDbVersion(string projectId, DatabaseType databaseType, string sqlServer, string databaseName, bool reusableDbSupport, bool optimizedDatabaseFormat)
        {
            return 0;
        }

        public int GetLastSurveyPackageVersion(string projectId, CacheVariant cacheVariant)
        {
            return 0;
        }

        /// <summary>
        /// Returns true without writing anything to destFolder, so the folder holds only what was
        /// already there.
        /// </summary>
        public bool GetSurveyPackageFiles(string projectId, int packageId, DatabaseType? databaseType, string destFolder, bool isExternalQuickTest)
        {
            return true;
        }
    }
}
