/*
 * Backs single-file SQLite stores, each a .db3 file under a root folder read when the manager is
 * built. Subclasses supply the file name and tables; callers then use CreateDatabase, Perform or
 * DeleteDatabase. Each of these takes one static lock shared by every subclass, so only one runs
 * at a time across all managers.
 */
using System;
using SQLite;
using System.IO;

using CoreLibrary.App;
using Lormenia.SurveyEngine.Mobile.API;
using System.Runtime.CompilerServices;
namespace CoreLibrary.Data
{
    public abstract class BaseDatabaseManager
    {
        #region Constructor

        public BaseDatabaseManager()
        {
            // The root is copied once here, so a later change to MultiServerManager.Instance.Root
            // does not move an existing manager's file.
            _rootPath = MultiServerManager.Instance.Root;
        }
        #endregion

        #region Protected fields

        protected string _rootPath;       
        #endregion
        #region Protected methods
        protected abstract void CreateDatabaseTables(SQLiteConnection connection);
        #endregion

        #region Protected abstract methods

        protected abstract string GetDatabaseFileName();

        #endregion

        #region Public methods        
        public string GetDatabaseName()
        {
            // For example, a file name of SelfCompMobileCoreDatabase gives
            // root/SelfCompMobileCoreDatabase.db3.
            return Path.Combine(_rootPath, GetDatabaseFileName() + ".db3");
        }

        public static readonly object CoreLock = new object();

        public void Perform(Action<SQLiteConnection> databaseAction)
        {
            lock (CoreLock)
            {

                // A new connection is opened for each call and disposed when the action returns or
                // throws, so the action must not keep it.
                using (var connection = SqliteConnectionProvider.Create(GetDatabaseName()))
                {
                    databaseAction.Invoke(connection);

                }              
            }
        }

        public void Perform(Action databaseAction)
        {
            lock (CoreLock)
            {                
                databaseAction.Invoke();               
            }
        }

        public void CreateDatabase()
        {              
            lock (CoreLock)
            {                 
                 using (var connection = SqliteConnectionProvider.Create(GetDatabaseName()))
                 {
                    CreateDatabaseTables(connection);
                }
            }
        }


        public void DeleteDatabase()
        {
            lock (CoreLock)
            {      
                string dbName = GetDatabaseName();

                if (System.IO.File.Exists(dbName))
                {
                    System.IO.File.Delete(dbName);
                }
            }
        }
        #endregion
    }
}
