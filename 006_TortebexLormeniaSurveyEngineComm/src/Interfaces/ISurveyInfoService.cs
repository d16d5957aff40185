/*
 * Reads survey metadata per project and database type: format, db version, package files fetched
 * into a destination folder, and the latest package version.
 */
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISurveyInfoService
	{
    DatabaseFormatType GetDatabaseFormatType(string projectId, LormeniaConstants.DatabaseType databaseType);
    int GetDBVersion(string projectId, LormeniaConstants.DatabaseType databaseType);
    /// <summary>
    /// GetDBVersion and GetDbVersion differ only in letter case; this one also takes server,
    /// database name and format flags.
    /// </summary>
    int GetDbVersion(string projectId, LormeniaConstants.DatabaseType databaseType, string sqlServer, string databaseName, bool reusableDbSupport, bool optimizedDatabaseFormat);
	  bool GetSurveyPackageFiles(string projectId, int packageId, LormeniaConstants.DatabaseType? databaseType, string destFolder, bool isExternalQuickTest);
    int GetLastSurveyPackageVersion(string projectId, CacheVariant cacheVariant);
	}
}
