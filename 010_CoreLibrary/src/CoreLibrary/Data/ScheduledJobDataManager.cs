/*
 * Keeps a table of scheduled jobs keyed by JobId, each with a next run time held in UTC.
 * GetJobInfosNeedToProcess selects the jobs whose NextRunTime has passed, and
 * UpdateJobInfoNextRunTime pushes a job's time forward from the current moment. Inserts and
 * updates first look the job up by JobId, so inserting an existing id does nothing, and neither
 * does updating a missing one. Each query runs in a callback passed to Perform, and the results
 * come back through variables that the callbacks assign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using CoreLibrary.Data.Model;

namespace CoreLibrary.Data
{
    public class ScheduledJobDataManager : DeviceDatabaseManager
    {
        /// <summary>
        /// Returns null if no job has the id. If several rows share the id, only the first match is
        /// returned.
        /// </summary>
        public ScheduledJobInfo GetJobInfo(string jobId)
        {
            ScheduledJobInfo result = null;
            Perform(connection =>
            {
                var infos = connection.Table<ScheduledJobInfo>().Where(i => i.JobId.Equals(jobId));
                if (infos.Any())
                {
                    result = infos.First();
                }
            });

            return result;
        }

        public IList<ScheduledJobInfo> GetJobInfosNeedToProcess()
        {
            var result = new List<ScheduledJobInfo>();
            Perform(connection =>
            {
                // UtcNow is read once, so every row is compared against the same instant. Stored
                // NextRunTime values must therefore be in UTC for the comparison to hold.
                var now = DateTime.UtcNow;
                result = connection.Table<ScheduledJobInfo>().Where(i => i.NextRunTime <= now).ToList();
            });

            return result;
        }

        public IList<ScheduledJobInfo> GetJobInfos()
        {
            var result = new List<ScheduledJobInfo>();
            Perform(connection =>
            {
                result = connection.Table<ScheduledJobInfo>().ToList();
            });

            return result;
        }

        /// <summary>
        /// Returns true only when a row was inserted. If the JobId already exists, the stored row
        /// is left unchanged and the method returns false.
        /// </summary>
        public bool InsertJobInfoIfNotExist(ScheduledJobInfo info)
        {
            var result = false;
            Perform(connection =>
            {
                var infos = connection.Table<ScheduledJobInfo>().Where(i => i.JobId.Equals(info.JobId));
                if (!infos.Any())
                {
                    connection.Insert(info);
                    result = true;
                }
            });

            return result;
        }

        public void UpdateJobInfo(ScheduledJobInfo info)
        {
            Perform(connection =>
            {
                var infos = connection.Table<ScheduledJobInfo>().Where(i => i.JobId.Equals(info.JobId));
                if (infos.Any())
                {
                    connection.Update(info);
                }
            });
        }

        public void UpdateJobInfoNextRunTime(string jobId, int minutes)
        {
            // The new time is counted from now, not from the old NextRunTime. For example, minutes
            // = 15 at 10:00 UTC makes the job due at 10:15 UTC, however overdue it was. First
            // throws if no job has the id.
            var nextRunTime = DateTime.UtcNow.AddMinutes(minutes);
            Perform(connection =>
            {
                var info = connection.Table<ScheduledJobInfo>().First(i => i.JobId.Equals(jobId));
                info.NextRunTime = nextRunTime;
                connection.Update(info);
            });
        }

        public void DeleteJobInfo(string jobInfoId)
        {
            Perform(connection =>
            {
                // The id is sent as a bound ? parameter rather than being pasted into the SQL
                // text.
                connection.Execute("DELETE FROM ScheduledJobInfo WHERE JobId = ?", jobInfoId);
            });
        }

        public void DeleteAllJobs()
        {
            Perform(connection =>
            {
                // Removes every job row in one statement and leaves the table itself in place.
                connection.Execute("DELETE FROM ScheduledJobInfo");
            });
        }
    }
}
