using System;
using System.IO;
using SQLite;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    /// <summary>
    /// Represents the main and lowest database manager which 
    /// contains actions with main database.
    /// Database connections are managed by corresponding Lite
    /// provider, specific for each platform.
    /// </summary>
    public class SurveyEngineDatabaseManager
    {
        /// <summary>
        /// One lock shared by every instance in the process, so all access to the common database
        /// file is serialized, including from managers built with different path providers.
        /// </summary>
        private static readonly Object Locker = new Object();

        private readonly SurveyEnginePathProvider _pathProvider;

        public SurveyEngineDatabaseManager()
        {
            _pathProvider = SurveyEnginePathProvider.Current;
        }

        public SurveyEngineDatabaseManager(SurveyEnginePathProvider pathProvider)
        {
            _pathProvider = pathProvider;
        }

        /// <summary>
        /// Reflects the full path to common database. 
        /// For each platform-specific instance will be inherent,
        /// but common logic is the same - database file is stored
        /// somewhere in application (platform specific) data folder.
        /// </summary>
        public string GetDatabasePath
        {
            get
            {
                // The file name is fixed, so every manager sharing a path provider opens the same
                // common database.
                var databaseFullPathName = Path.Combine(_pathProvider.ConfirmData, "SurveyEngine.db3");
                return databaseFullPathName;
            }
        }

        /// <summary>
        /// Execute actions with database. Provides thread safety connections pool.
        /// In case when you need to perform several actions - use this method.
        /// </summary>
        /// <param name="databaseAction">Action to perform.</param>
        public void Perform(Action<SQLiteConnection> databaseAction)
        {
            // A new connection is opened and disposed on every call while the lock is held;
            // grouping several steps in one action keeps other threads from running between them.
            lock (Locker)
            {
                using (var connection = SqliteConnectionProvider.Create(GetDatabasePath))
                {
                    databaseAction.Invoke(connection);
                }
            }
        }

        /// <summary>
        /// Initializes embedded database (file or in-memory)
        /// It creates necessary tables.
        /// </summary>
        public void CreateSurveyEngineDatabase()
        {
            lock (Locker)
            {
                using (var connection = SqliteConnectionProvider.Create(GetDatabasePath))
                {
                    // Only the bug report table lives in the common database; emails and images go
                    // to per-project databases.
                    connection.CreateTable<PackedBugReport>(CreateFlags.None);
                }
            }
        }

        /// <summary>
        /// Deletes app-common database file
        /// </summary>
        public void DeleteCommonDatabase()
        {
            lock (Locker)
            {
                // The delete takes the same lock as Perform, so it cannot remove the file while an
                // action holds an open connection.
                if (File.Exists(GetDatabasePath)) File.Delete(GetDatabasePath);
            }
        }
    }
}
