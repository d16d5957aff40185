/*
 * Makes sure a project's local database exists: it creates the project folder from the path
 * provider for the given server, then opens the project database under that project's lock.
 */
using System.IO;
using CoreLibrary.App;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;

namespace CoreLibrary.Data
{
    public class AppDatabaseManager : DatabaseManager
    {
        public AppDatabaseManager(SurveyEnginePathProvider pathProvider)
            : base(pathProvider)
        {
        }

        public void CreateAppProjectDatabase(int serverInfoId, string projectId)
        {
            CheckHasLock(projectId);
            lock (GetLock(projectId))
            {
                Directory.CreateDirectory(MultiServerManager.Instance.GetPathProvider(serverInfoId).GetProjectPath(projectId));
                // The using block is empty, so the connection is only opened and then disposed;
                // nothing is read or written through it.
                using (SqliteConnectionProvider.Create(GetProjectDatabaseName(projectId))){}
            }
        }
    }
}
