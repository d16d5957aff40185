/*
 * Serialises all SQLite work per project: each project id maps, through the static LockMap, to one
 * lock object that every DatabaseManager instance shares. The Perform overloads, schema creation,
 * file deletion and the column-listing helpers each first ensure the project's lock exists and
 * then hold it while they work. Most of them open a short-lived connection to the project's .db3
 * file, run the work and dispose the connection. File locations come from the injected or current
 * SurveyEnginePathProvider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using SQLite;
using Respondent = Lormenia.SurveyEngine.Mobile.Data.Model.Respondent;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class DatabaseManager
    {
        /// <summary>
        /// Resolves each project's folder; GetProjectDatabaseName builds the database file path on
        /// top of it.
        /// </summary>
        protected readonly SurveyEnginePathProvider PathProvider;

        /// <summary>
        /// Uses the process-wide current path provider; the other constructor lets callers supply
        /// their own.
        /// </summary>
        public DatabaseManager()
        {
            PathProvider = SurveyEnginePathProvider.Current;
        }

        public DatabaseManager(SurveyEnginePathProvider pathProvider)
        {
            PathProvider = pathProvider;
        }

        /// <summary>
        /// Opens a fresh connection for every call and disposes it when the action returns or
        /// throws, so the action must not keep the connection. Because lock uses a Monitor, a
        /// nested Perform on the same thread for the same project re-enters rather than
        /// deadlocking, though it opens a second connection.
        /// </summary>
        public void Perform(string projectId, Action<SQLiteConnection> databaseAction)
        {
            CheckHasLock(projectId);
            
            lock (GetLock(projectId))
            {
                using (var connection = SqliteConnectionProvider.Create(GetProjectDatabaseName(projectId)))
                {
                    databaseAction.Invoke(connection);
                }
            }
        }

        /// <summary>
        /// Holds the project lock without opening a connection, for work that handles its own
        /// database access but must still be serialised with other work on the project.
        /// </summary>
        public void Perform(string projectId, Action databaseAction)
        {
            CheckHasLock(projectId);

            lock (GetLock(projectId))
            {
                databaseAction.Invoke();
            }
        }

        /// <summary>
        /// Same as the first overload, except that the connection is created with the given table
        /// mapping.
        /// </summary>
        public void Perform(string projectId, TableMapping tableMappings, Action<SQLiteConnection> databaseAction)
        {
            CheckHasLock(projectId);

            lock (GetLock(projectId))
            {
                using (var connection = SqliteConnectionProvider.Create(GetProjectDatabaseName(projectId), tableMappings))
                {
                    databaseAction.Invoke(connection);
                }
            }
        }

        /// <summary>
        /// Synchronised on the map itself, so threads meeting a new project at once share one
        /// lock object.
        /// </summary>
        protected void CheckHasLock(string projectId)
        {
            lock (LockMap)
            {
                if (!LockMap.ContainsKey(projectId))
                {
                    LockMap[projectId] = new object();
                }
            }
        }

        /// <summary>
        /// Only reads the map: callers must run CheckHasLock first, otherwise an unseen project id
        /// makes the indexer throw KeyNotFoundException.
        /// </summary>
        protected static object GetLock(string projectId)
        {
            lock (LockMap)
            {
                return LockMap[projectId];
            }
        }
        
        /// <summary>
        /// Example: for project id "abc" the result is the provider's folder for "abc" combined
        /// with the file name "abc.db3".
        /// </summary>
        public string GetProjectDatabaseName(string projectId)
        {
            string filePath = PathProvider.GetProjectPath(projectId);
            
            return Path.Combine(filePath, projectId + ".db3");
        }

        /// <summary>
        /// Takes the project lock so that schema creation cannot interleave with other work on the
        /// same file.
        /// </summary>
        public void CreateProjectDatabase(string projectId)
        {
            CheckHasLock(projectId);

            lock (GetLock(projectId))
            {
                // SQLite cannot create the file until its folder exists; CreateDirectory does
                // nothing if the folder is already there.
                Directory.CreateDirectory(PathProvider.GetProjectPath(projectId));

                using (var connection = SqliteConnectionProvider.Create(GetProjectDatabaseName(projectId)))
                {
                    // sqlite-net's CreateTable creates a missing table and leaves an existing one
                    // in place, adding any new mapped columns, so calling this on an existing
                    // database is tolerated.
                    connection.CreateTable<ResponseElement>();
                    connection.CreateTable<ResponseControlElement>();
                    connection.CreateTable<Respondent>();
                    connection.CreateTable<InterviewHistory>();
                    connection.CreateTable<SurveyPref>();
                    connection.CreateTable<Quota>();
                    connection.CreateTable<Email>();
                    connection.CreateTable<ImageUpload>();
                    connection.CreateTable<MediaUpload>();
                    connection.CreateTable<SurveyDeviceVariable>();
                }
            }
        }

        /// <summary>
        /// Runs under the project lock so that no Perform on this project has the file open while
        /// it is removed; a missing file is silently ignored.
        /// </summary>
        public void DeleteProjectDatabase(string projectId)
        {
            CheckHasLock(projectId);

            lock (GetLock(projectId))
            {
                string databaseName = GetProjectDatabaseName(projectId);
                if (File.Exists(databaseName))
                {
                    File.Delete(databaseName);
                }
            }
        }

        /// <summary>
        /// The list is assigned inside the callback, which runs synchronously within Perform, so it
        /// is filled by the time it is returned.
        /// </summary>
        public List<string> GetProjectTableColumns(string projectId, string tableName)
        {
            var tableColumns = new List<string>();

            Perform(projectId, connection =>
            {
                tableColumns = connection.GetTableInfo(tableName).Select(column => column.Name).ToList();
            });

            return tableColumns;
        }

        /// <summary>
        /// Keys are the fixed table names "Response" and "ResponseControl", and both are read on
        /// one connection under the project lock.
        /// </summary>
        public Dictionary<string, List<string>> GetResponseSetTableInfo(string projectId)
        {
            var dic = new Dictionary<string, List<string>>();

            Perform(projectId, connection =>
            {
                dic.Add("Response", connection.GetTableInfo("Response").Select(column => column.Name).ToList());
                dic.Add("ResponseControl", connection.GetTableInfo("ResponseControl").Select(column => column.Name).ToList());
            });

            return dic;
        }

        /// <summary>
        /// Single-entry variant keyed by "Respondent"; GetInterviewHistoryTableInfo below follows
        /// the same pattern for "InterviewHistory".
        /// </summary>
        public Dictionary<string, List<string>> GetRespondentsTableInfo(string projectId)
        {
            var dic = new Dictionary<string, List<string>>();

            Perform(projectId, connection =>
            {
                dic.Add("Respondent", connection.GetTableInfo("Respondent").Select(column => column.Name).ToList());
            });

            return dic;
        }

        public Dictionary<string, List<string>> GetInterviewHistoryTableInfo(string projectId)
        {
            var dic = new Dictionary<string, List<string>>();

            Perform(projectId, connection =>
            {
                dic.Add("InterviewHistory", connection.GetTableInfo("InterviewHistory").Select(column => column.Name).ToList());
            });

            return dic;
        }

        /// <summary>
        /// Being static, it gives one lock object per project id across all instances; entries are
        /// added on first use and never removed here.
        /// </summary>
        public static readonly Dictionary<string, object> LockMap = new Dictionary<string, object>();
    }
}
