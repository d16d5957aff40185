/*
 * Keeps a record of local respondents whose upload failed, keyed by server, project and local
 * respondent id. Adding skips a key that is already present, so each combination is stored at most
 * once. Removing deletes the stored entry if there is one. The check method reports whether any id
 * from a given list is recorded for a server and project.
 */
using CoreLibrary.Data.Model;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace CoreLibrary.Data
{
    public class UploadFailedRespondentDataManager : CoreDatabaseManager
    {
        public void AddFailedRespondent(int serverInfoId, string projectId, int localRespondentId)
        {
            Perform(connection =>
            {
                // The existence test keeps duplicates out: calling this twice with the same three
                // values leaves one row.
                if (!connection.Table<UploadFailedRespondent>().Any(r => r.ServerInfoId == serverInfoId && r.ProjectId.Equals(projectId) && r.LocalRespondentId == localRespondentId))
                {
                    connection.Insert(new UploadFailedRespondent()
                    {
                        ServerInfoId = serverInfoId,
                        ProjectId = projectId,
                        LocalRespondentId = localRespondentId
                    });
                }
            });
        }

        public void RemoveFailedRespondent(int serverInfoId, string projectId, int localRespondentId)
        {
            Perform(connection =>
            {
                if (connection.Table<UploadFailedRespondent>().Any(r => r.ServerInfoId == serverInfoId && r.ProjectId.Equals(projectId) && r.LocalRespondentId == localRespondentId))
                {
                    // Because Add never stores duplicates, the first match is the only one.
                    var entry = connection.Table<UploadFailedRespondent>()
                        .First(r => r.ServerInfoId == serverInfoId && r.ProjectId.Equals(projectId) && r.LocalRespondentId == localRespondentId);
                    connection.Delete(entry);
                }
            });
        }

        /// <summary>
        /// Issues one query per id and stops at the first hit. For ids [4, 7, 9] with only 7
        /// recorded, two queries run and the result is true. An empty list gives false.
        /// </summary>
        public bool CheckFailedRespondentExist(int serverInfoId, string projectId, List<int> respondentIdList)
        {
            var result = false;
            Perform(connection =>
            {
                foreach (var id in respondentIdList)
                {
                    if (connection.Table<UploadFailedRespondent>().Any(r => r.ServerInfoId == serverInfoId && r.ProjectId.Equals(projectId) && r.LocalRespondentId == id))
                    {
                        result = true;
                        break;
                    }
                }
            });

            return result;
        }
    }
}
