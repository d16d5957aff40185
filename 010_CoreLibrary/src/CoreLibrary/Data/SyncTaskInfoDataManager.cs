/*
 * Stores and queries sync task records in a SQLite table. Each method runs its work inside the
 * inherited Perform and copies the result out of the lambda. Rows are ordered by Id, so the "next"
 * task for a status is the one with the lowest Id in that status, and the table behaves as a
 * queue. Status and type enums are cast to int on both sides of query comparisons. Tasks are
 * inserted to obtain an Id and then moved through statuses by Id. Ready tasks can be cancelled by
 * marking them Finished, and Finished or Errored rows can be cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary.App;
using CoreLibrary.Data.Model;
using SQLite;

namespace CoreLibrary.Data
{
    public class SyncTaskInfoDataManager : DeviceDatabaseManager
    {
        /// <summary>
        /// Returns null when no row has this Id; the Any guard keeps First from throwing.
        /// </summary>
        public SyncTaskInfo GetSyncTaskInfo(int id)
        {
            SyncTaskInfo result = null;
            Perform((connection) =>
            {
                var query = connection.Table<SyncTaskInfo>().Where(i => i.Id == id);
                if (query.Any())
                {
                    result = query.First();
                }
            });
            return result;
        }

        public IList<SyncTaskInfo> GetSyncTaskInfos()
        {
            IList<SyncTaskInfo> result = new List<SyncTaskInfo>();
            Perform((connection) =>
            {
                // The starting empty list is replaced by the query result, which is sorted by
                // ascending Id.
                result = connection.Table<SyncTaskInfo>().OrderBy(i => i.Id).ToList();
            });
            return result;
        }

        public int GetCountForReadySyncTaskInfos(SyncTaskType type)
        {
            var result = 0;
            Perform((connection) =>
            {
                // Counts only rows that match both the given type and Ready status, for example
                // two Ready tasks of this type and one Running task give 2.
                result = connection.Table<SyncTaskInfo>().Where(i => (int)i.Type == (int)type && (int)i.Status == (int)SyncTaskStatus.Ready).Count();
            });
            return result;
        }

        public IList<SyncTaskInfo> GetSyncTaskInfos(SyncTaskStatus status)
        {
            IList<SyncTaskInfo> result = new List<SyncTaskInfo>();
            Perform(connection =>
            {
                result = connection.Table<SyncTaskInfo>().Where(i => (int)i.Status == (int)status).OrderBy(i => i.Id).ToList();
            });

            return result;
        }

        /// <summary>
        /// Picks the lowest-Id row with the status. For example, rows with that status and Ids 7, 3
        /// and 9 give the row with Id 3. Returns null when no row has the status.
        /// </summary>
        public SyncTaskInfo GetNextSyncTaskInfo(SyncTaskStatus status)
        {
            SyncTaskInfo result = null;
            Perform(connection =>
            {
                if (connection.Table<SyncTaskInfo>().Where(i => (int)i.Status == (int)status).OrderBy(i => i.Id).Any())
                {
                    result = connection.Table<SyncTaskInfo>().Where(i => (int)i.Status == (int)status).OrderBy(i => i.Id).First();
                }
            });

            return result;
        }

        public bool HasSyncTask(SyncTaskStatus status)
        {
            var result = false;
            Perform(connection =>
            {
                // True when at least one row has the status; a count of zero gives false.
                result = connection.Table<SyncTaskInfo>().Where(i => (int)i.Status == (int)status).Count() > 0;
            });

            return result;
        }

        /// <summary>
        /// Deletes only Finished and Errored rows, one by Id at a time; tasks in any other status
        /// are kept.
        /// </summary>
        public void ClearSyncTaskInfo()
        {
            Perform(connection =>
            {
                List<SyncTaskInfo> infos = connection.Table<SyncTaskInfo>().Where(i => (int)i.Status == (int)SyncTaskStatus.Finished || (int)i.Status == (int)SyncTaskStatus.Errored).ToList();
                // Walks the loaded list from its end and deletes each row by its Id.
                for (int index = infos.Count - 1; index >= 0; index--)
                {
                    connection.Delete<SyncTaskInfo>(infos[index].Id);
                }
            });
        }

        /// <summary>
        /// Returns info.Id as read after Insert, so any key the insert assigns to the object is
        /// what the caller gets. The initial -1 is returned only if the lambda never assigns
        /// result.
        /// </summary>
        public int InsertSyncTaskInfo(SyncTaskInfo info)
        {
            var result = -1;
            Perform(connection =>
            {
                connection.Insert(info);
                result = info.Id;
            });
            return result;
        }

        public void UpdateSyncTaskInfoStatus(int id, SyncTaskStatus status)
        {
            Perform(connection =>
            {
                // Loads the row by Id, changes only its Status, then writes the whole row back
                // with Update.
                var info = connection.Table<SyncTaskInfo>().First(i => i.Id == id);
                if (info != null)
                {
                    info.Status = status;
                    connection.Update(info);
                }
            });
        }

        /// <summary>
        /// Ready tasks are marked Finished rather than deleted, so a later ClearSyncTaskInfo call
        /// removes them along with the other finished tasks.
        /// </summary>
        public void CancelReadySyncTaskInfo()
        {
            Perform(connection =>
            {
                var infos = connection.Table<SyncTaskInfo>().Where(i => (int)i.Status == (int)SyncTaskStatus.Ready).ToList();
                foreach (var info in infos)
                {
                    info.Status = SyncTaskStatus.Finished;
                    connection.Update(info);
                }
            });
        }
    }
}
