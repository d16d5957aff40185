/*
 * Stores and looks up DeepLinkToken rows keyed by server info id together with token, project id
 * and respondent ids, each public method running its queries inside one Perform callback on the
 * inherited connection. A token row starts with an empty project id and -1 for both respondent
 * ids. UpdateProjectIdAndServerRespondentId then fills in the project and the server respondent.
 * UpdateLocalRespondentId finds the row by those three keys to set the local respondent, and
 * further rows can be cloned for extra local respondents. Lookups return null when nothing matches
 * and the first match otherwise.
 */
using CoreLibrary.Data.Model;
using SQLite;
using System.Linq;

namespace CoreLibrary.Data
{
    public class DeepLinkTokenDataManager : CoreDatabaseManager
    {
        public DeepLinkToken CreateDeepLinkToken(int serverInfoId, string token)
        {
            // result is captured by the lambda and returned after Perform, so callers get whatever
            // the callback assigned.
            DeepLinkToken result = null;
            Perform(connection =>
            {
                // Get-or-create: an existing pair of server info id and token returns the stored
                // row instead of inserting a duplicate; the check and the insert are two separate
                // queries.
                if (!connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId && t.Token.Equals(token)))
                {
                    // The empty project id and the -1 respondent ids mark a token not yet tied to
                    // a project or respondent.
                    result = new DeepLinkToken
                    {
                        ServerInfoId = serverInfoId,
                        Token = token,
                        ProjectId = "",
                        ServerRespondentId = -1,
                        LocalRespondentId = -1
                    };

                    connection.Insert(result);
                }
                else
                {
                    result = connection.Table<DeepLinkToken>().First(t => t.ServerInfoId == serverInfoId && t.Token.Equals(token));
                }
            });

            return result;
        }

        public void CreateDeepLinkTokenForMultiCompleteRespondent(int serverInfoId, string projectId, int rootRespondentId, int localRespondentId)
        {
            Perform(connection =>
            {
                // Nothing happens if a row for the new local respondent already exists or if the
                // root respondent has no row. Otherwise the root's token, project and server
                // respondent id are copied under the new local id. For example, root local id 5
                // and new local id 8 give a second row with LocalRespondentId 8 and the same
                // Token.
                if (!connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId) && t.LocalRespondentId == localRespondentId))
                {
                    if (connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId) && t.LocalRespondentId == rootRespondentId))
                    {
                        var existing = connection.Table<DeepLinkToken>().First(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId) && t.LocalRespondentId == rootRespondentId);

                        var deepLinkTokenCopy = new DeepLinkToken
                        {
                            LocalRespondentId = localRespondentId,
                            ProjectId = existing.ProjectId,
                            ServerInfoId = existing.ServerInfoId,
                            ServerRespondentId = existing.ServerRespondentId,
                            Token = existing.Token
                        };

                        connection.Insert(deepLinkTokenCopy);
                    }
                }
            });
        }

        public void UpdateProjectIdAndServerRespondentId(DeepLinkToken deepLinkToken, string projectId, int serverRespondentId)
        {
            Perform(connection =>
            {
                // A null project id is stored as the empty string, the same value new rows start
                // with.
                deepLinkToken.ProjectId = projectId ?? "";
                deepLinkToken.ServerRespondentId = serverRespondentId;
                connection.Update(deepLinkToken);
            });
        }

        public void UpdateLocalRespondentId(int serverInfoId, string projectId, int serverRespondentId, int localRespondentId)
        {
            Perform(connection =>
            {
                // Uses the private overload on this same connection so the read and the update
                // happen inside one Perform callback.
                var model = GetDeepLinkToken(connection, serverInfoId, projectId, serverRespondentId);

                // When no row matches server info id, project id and server respondent id, nothing
                // is updated and no error is raised; when several match, only the first gets the
                // local id.
                if (model != null)
                {
                    model.LocalRespondentId = localRespondentId;
                    connection.Update(model);
                }
            });
        }

        public DeepLinkToken GetDeepLinkToken(int serverInfoId)
        {
            DeepLinkToken result = null;

            Perform(connection =>
            {
                // Ignores project and respondent, so with several rows for the server, First picks
                // one without any explicit ordering.
                if (connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId))
                {
                    result = connection.Table<DeepLinkToken>().First(t => t.ServerInfoId == serverInfoId);
                }
            });

            return result;
        }

        public DeepLinkToken GetDeepLinkToken(int serverInfoId, string projectId)
        {
            DeepLinkToken result = null;

            Perform(connection =>
            {
                if (connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId)))
                {
                    result = connection.Table<DeepLinkToken>().First(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId));
                }
            });

            return result;
        }

        /// <summary>
        /// Takes an already open connection so other methods can call it from within their own
        /// Perform callback; the public four-argument overload wraps it in one.
        /// </summary>
        private DeepLinkToken GetDeepLinkToken(SQLiteConnection connection, int serverInfoId, string projectId, int serverRespondentId)
        {
            DeepLinkToken result = null;

            if (connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId) && t.ServerRespondentId == serverRespondentId))
            {
                result = connection.Table<DeepLinkToken>().First(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId) && t.ServerRespondentId == serverRespondentId);
            }

            return result;
        }

        public DeepLinkToken GetDeepLinkToken(int serverInfoId, string projectId, int serverRespondentId)
        {
            DeepLinkToken result = null;

            Perform(connection =>
            {
                result = GetDeepLinkToken(connection, serverInfoId, projectId, serverRespondentId);
            });

            return result;
        }

        public DeepLinkToken GetDeepLinkTokenFromLocalRespondentId(int serverInfoId, string projectId, int localRespondentId)
        {
            DeepLinkToken result = null;

            Perform(connection =>
            {
                // Matching on the local respondent id also finds rows cloned by
                // CreateDeepLinkTokenForMultiCompleteRespondent.
                if (connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId) && t.LocalRespondentId == localRespondentId))
                {
                    result = connection.Table<DeepLinkToken>().First(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId) && t.LocalRespondentId == localRespondentId);
                }
            });

            return result;
        }

        public void DeleteToken(int serverInfoId, string projectId)
        {
            Perform(connection =>
            {
                // The DELETE removes every row for the server and project, including cloned rows;
                // the Any check only skips it when none exist.
                if (connection.Table<DeepLinkToken>().Any(t => t.ServerInfoId == serverInfoId && t.ProjectId.Equals(projectId)))
                {
                    connection.Execute("DELETE FROM DeepLinkToken WHERE ServerInfoId = ? AND ProjectId = ?", serverInfoId, projectId);
                }
            });
        }
    }
}
