/*
 * Reads and adds MobileSurveyFile rows in the core database, and each operation runs as a callback
 * passed to Perform. Reads filter by server id and project id. Inserts first look for a row with
 * the same full key, so calling the insert again with the same arguments adds no second row.
 */
using System.Collections.Generic;
using System.Linq;
using CoreLibrary.Data.Model;

namespace CoreLibrary.Data
{
    public class MobileSurveyFileDataManager : CoreDatabaseManager
    {
        public List<MobileSurveyFile> GetSurveyFiles(int serverInfoId, string projectId)
        {
            var result = new List<MobileSurveyFile>();

            // The lambda captures result, so the list it queries replaces the empty list that
            // would otherwise be returned.
            Perform(connection =>
            {
                result = connection.Table<MobileSurveyFile>()
                    .Where(f => f.ServerId == serverInfoId && f.ProjectId.Equals(projectId)).ToList();
            });

            return result;
        }

        public void InsertSurveyFileIfNotExist(int serverInfoId, string projectId, string contentFolder,
            string fileName, string crypticFolderOverride = null)
        {
            Perform(connection =>
            {
                // All five fields must match for a row to count as existing. The static
                // string.Equals lets a null override match a stored null, so the same file with
                // overrides null and "x" gives two rows.
                if (!connection.Table<MobileSurveyFile>().Any(f =>
                    f.ServerId == serverInfoId &&
                    f.ProjectId.Equals(projectId) &&
                    f.FolderName.Equals(contentFolder) &&
                    f.FileName.Equals(fileName) &&
                    string.Equals(f.CrypticFolderOverride, crypticFolderOverride)))
                {
                    var mobileSurveyFile = new MobileSurveyFile();
                    mobileSurveyFile.ServerId = serverInfoId;
                    mobileSurveyFile.ProjectId = projectId;
                    mobileSurveyFile.FileName = fileName;
                    mobileSurveyFile.FolderName = contentFolder;
                    mobileSurveyFile.CrypticFolderOverride = crypticFolderOverride;
                    connection.Insert(mobileSurveyFile);
                }
            });
        }
    }
}
