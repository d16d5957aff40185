/*
 * Stores event log records in a SQLite database and reads them back for paging, display and
 * cleanup. The static Initialize must run first: it saves the root path in a static field that
 * every later instance copies, then creates the database and its EventLog table. Each query runs
 * inside the base class's Perform callback, and results are captured into a local variable
 * declared outside it.
 */
using System;
using CoreLibrary.Data.Model;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace CoreLibrary.Data
{
    public class EventLogDataManager : BaseDatabaseManager
    {
        private static string InitialRootPath;
        public const string Name = "SelfCompMobileEventLogDatabase";

        public static void Initialize(string rootPath)
        {
            InitialRootPath = rootPath;
            var dataManager = new EventLogDataManager();
            dataManager.CreateDatabase();
        }

        public EventLogDataManager()
        {
            _rootPath = InitialRootPath;
        }

        protected override string GetDatabaseFileName()
        {
            return Name;
        }

        protected override void CreateDatabaseTables(SQLiteConnection connection)
        {
            connection.CreateTable<EventLog>();
        }

        public void InsertEventLog(EventLog log)
        {
            Perform(connection =>
            {
                connection.Insert(log);
            });
        }

        /// <summary>
        /// Returns up to count rows with Id above lastRetrievedMaxId in ascending Id order, so
        /// passing the largest Id of the previous batch fetches the next; e.g. 0 then 50 with count
        /// 50.
        /// </summary>
        public List<EventLog> GetEventLogs(int lastRetrievedMaxId, int count)
        {
            var result = new List<EventLog>();
            Perform(connection =>
            {
                result = connection.Table<EventLog>().Where(l => l.Id > lastRetrievedMaxId).OrderBy(l => l.Id).Take(count).ToList();
            });

            return result;
        }

        public IList<EventLog> GetDisplayableEventLogs()
        {
            var result = new List<EventLog>();
            Perform(connection =>
            {
                result = connection.Table<EventLog>().Where(l => (int)l.Category != 3).OrderByDescending(l => l.Created).ToList();
            });

            // Conversion runs after sorting, so the returned objects hold local times rather than
            // stored values.
            result.ForEach(e => e.Created = e.Created.ToLocalTime());
            return result;        
        }

        public void DeleteEventLogs(IList<EventLog> eventLogs)
        {
            Perform(connection =>
            {
                DeleteEventLogs(connection, eventLogs);
            });
        }

        private void DeleteEventLogs(SQLiteConnection connection, IList<EventLog> eventLogs)
        {
            // Builds one IN list from the Ids; e.g. 4, 7 and 9 give "IN (4,7,9)", deleting all
            // rows in a single statement.
            var ids = eventLogs.Select(x => x.Id).ToList();
            var params_string = string.Join(",", ids);
            connection.Execute("DELETE FROM EventLog WHERE Id IN (" + params_string + ")");
        }

        public void DeleteOldEventLogs()
        {
            var expiredDate = DateTime.Now.AddDays(-30);
            Perform(connection =>
            {
                var erasableEventLogs = connection.Table<EventLog>().Where(x => x.Created < expiredDate && (int)x.Type != 1).ToList();
                // Skipping the call when nothing matched avoids sending a statement with an empty
                // IN list.
                if (erasableEventLogs.Count > 0)
                {
                    DeleteEventLogs(connection, erasableEventLogs);
                }
            });
        }
    }
}
