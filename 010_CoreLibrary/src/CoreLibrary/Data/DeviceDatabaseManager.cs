/*
 * Defines the device store SelfCompMobileDeviceDatabase, with device preferences, scheduled jobs
 * and sync tasks, and a way to reset the last two.
 */
using CoreLibrary.Data.Model;
using SQLite;

namespace CoreLibrary.Data
{
    public class DeviceDatabaseManager : BaseDatabaseManager
    {
        #region Constant properties

        public const string Name = "SelfCompMobileDeviceDatabase";

        #endregion

        #region Implementation of BaseDatabaseManager

        protected override string GetDatabaseFileName()
        {
            return Name;
        }

        protected override void CreateDatabaseTables(SQLiteConnection connection)
        {
            connection.CreateTable<DevicePref>();
            connection.CreateTable<ScheduledJobInfo>();
            connection.CreateTable<SyncTaskInfo>();           
        }

        public void RecreateSyncAndJobsTables()
        {         
            // Drop comes before create because creating an existing table keeps its rows. The
            // reset runs under the shared lock, so no other manager operation sees the tables
            // missing, and DevicePref is left untouched.
            Perform(connection => 
            {                            
                // drop                   
                connection.DropTable<ScheduledJobInfo>();
                connection.DropTable<SyncTaskInfo>();

                // create
                connection.CreateTable<ScheduledJobInfo>();
                connection.CreateTable<SyncTaskInfo>();
            
            });
        }
       
        #endregion

    }
}
