/*
 * Records which local respondents were incomplete at upload, keyed by server, project, survey
 * entry and local respondent. Adding uses the caller's connection and skips a combination that
 * already exists. The two lookups return local respondent ids for one survey entry or for a whole
 * project, and removal clears a whole survey entry at once.
 */
using CoreLibrary.Data.Model;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace CoreLibrary.Data
{
    public class UploadIncompleteRespondentDataManager : CoreDatabaseManager
    {
        /// <summary>
        /// Uses the connection passed in rather than Perform, so the caller decides which
        /// connection the insert runs on. The four-field existence test means repeated calls with
        /// the same values store one row.
        /// </summary>
        public void AddIncompleteRespondent(SQLiteConnection connection, int serverInfoId, string projectId, int surveyEntryId, int localRespondentId)
        {
            if (!connection.Table<UploadIncompleteRespondent>().Any(r => r.ServerInfoId == serverInfoId && r.ProjectId.Equals(projectId) && r.SurveyEntryId == surveyEntryId && r.LocalRespondentId == localRespondentId))
            {
                connection.Insert(new UploadIncompleteRespondent()
                {
                    ServerInfoId = serverInfoId,
                    ProjectId = projectId,
                    SurveyEntryId = surveyEntryId,
                    LocalRespondentId = localRespondentId
                });
            }
        }

        /// <summary>
        /// Returns an empty list when nothing matches the server, project and survey entry.
        /// </summary>
        public List<int> GetIncompleteRespondentIds(int serverInfoId, string projectId, int surveyEntryId)
        {
            var result = new List<int>();
            Perform(connection =>
            {
                var respondents = connection.Table<UploadIncompleteRespondent>()
                    .Where(r => r.ServerInfoId == serverInfoId && r.ProjectId.Equals(projectId) && r.SurveyEntryId == surveyEntryId)
                    .Select(r => r.LocalRespondentId);

                result = respondents.ToList();
            });

            return result;
        }

        /// <summary>
        /// Spans all survey entries of the project, so the same local id recorded under two entries
        /// appears twice: respondent 5 under entries 1 and 2 gives [5, 5].
        /// </summary>
        public List<int> GetIncompleteRespondentIds(int serverInfoId, string projectId)
        {
            var result = new List<int>();
            Perform(connection =>
            {
                var respondents = connection.Table<UploadIncompleteRespondent>()
                    .Where(r => r.ServerInfoId == serverInfoId && r.ProjectId.Equals(projectId))
                    .Select(r => r.LocalRespondentId);

                result = respondents.ToList();
            });

            return result;
        }

        /// <summary>
        /// Deletes every row for the survey entry regardless of local respondent id; this class
        /// offers no per-respondent removal.
        /// </summary>
        public void RemoveIncompleteRespondent(int serverInfoId, string projectId, int surveyEntryId)
        {
            Perform(connection =>
            {
                connection.Execute("DELETE FROM UploadIncompleteRespondent WHERE ServerInfoId = ? AND ProjectId = ? AND SurveyEntryId = ?", serverInfoId, projectId, surveyEntryId);
            });
        }
    }
}
