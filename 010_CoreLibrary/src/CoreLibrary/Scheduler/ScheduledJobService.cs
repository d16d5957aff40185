/*
 * Background service that runs persisted scheduled jobs. Each pass loads the due job records and
 * rebuilds each job from its stored type and JSON. It runs the job, then either saves it back with
 * its new NextRunTime if the job is recurring, or deletes the record if it is not. AddScheduledJob
 * stores a new record and wakes the service only when the insert actually happened.
 */
using System;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Scheduler.Job;
using CoreLibrary.Utils;

namespace CoreLibrary.Scheduler
{
    public class ScheduledJobService : BackgroundService, IScheduledJobService
    {
        private readonly ScheduledJobDataManager _jobDataManager;

        public ScheduledJobService()
        {
            _jobDataManager = new ScheduledJobDataManager();
        }

        protected override void ServiceWorkStarted()
        {
        }

        protected override void ProcessWork()
        {
            foreach (var info in _jobDataManager.GetJobInfosNeedToProcess())
            {
                var job = DeserializeJob(info);
                // Process catches job exceptions itself, so a failing job is still saved or
                // deleted. If the job failed before SetNextRunTime, its NextRunTime stays as
                // loaded.
                job.Process();

                if (job.IsRecurring)
                {
                    _jobDataManager.UpdateJobInfo(ConvertJobToInfo(job, info));
                }
                else
                {
                    _jobDataManager.DeleteJobInfo(job.JobId);
                }
            }
        }

        protected override bool HasMoreWork()
        {
            // Reports no further work after a pass; jobs that become due later are picked up on a
            // later cycle.
            return false;
        }

        public override string ServiceName => "ScheduledJob";
        public override int SleepTime => 60;

        #region External Services
        public void Start()
        {
            StartService();
        }

        public void Stop()
        {
            StopService();
        }

        public void StopAndWait()
        {
            StopAndWaitService();
        }
        #endregion
        public void AddScheduledJob(BaseScheduledJob job)
        {
            ScheduledJobInfo info = ConvertJobToInfo(job);
            if (_jobDataManager.InsertJobInfoIfNotExist(info))
            {
                WakeupService();
            }
        }

        private ScheduledJobInfo ConvertJobToInfo(BaseScheduledJob job)
        {
            return new ScheduledJobInfo()
            {
                JobId = job.JobId,
                Type = ScheduledJobTypeMapper.GetJobType(job.GetType()),
                Content = ScheduledJobSerializer.Serialize(job),
                NextRunTime = job.NextRunTime
            };
        }

        /// <summary>
        /// Updates the loaded record in place, so any of its fields not set here are kept.
        /// </summary>
        private ScheduledJobInfo ConvertJobToInfo(BaseScheduledJob job, ScheduledJobInfo info)
        {
            info.JobId = job.JobId;
            info.Type = ScheduledJobTypeMapper.GetJobType(job.GetType());
            info.Content = ScheduledJobSerializer.Serialize(job);
            info.NextRunTime = job.NextRunTime;

            return info;
        }

        private BaseScheduledJob DeserializeJob(ScheduledJobInfo info)
        {
            BaseScheduledJob job = (BaseScheduledJob)ScheduledJobSerializer.Deserialize(info.Content, ScheduledJobTypeMapper.GetClassType(info.Type));
            // Restores the run time from the record, since the JSON content leaves NextRunTime
            // out.
            job.NextRunTime = info.NextRunTime;
            return job;
        }
    }
}
