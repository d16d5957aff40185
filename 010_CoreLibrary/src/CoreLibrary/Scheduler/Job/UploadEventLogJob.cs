using System;
using CoreLibrary.App;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Task;

namespace CoreLibrary.Scheduler.Job
{
    /// <summary>
    /// Recurring job that queues the log upload (bug reports of every server, then event logs)
    /// every 60 minutes.
    /// </summary>
    public class UploadEventLogJob : BaseScheduledJob
    {
        public const int LastRunFromMin = 60;

        public override bool IsRecurring => true;

        protected override bool CheckProcess()
        {
            return true;
        }

        protected override void JobStarted()
        {
        }

        protected override void JobEnded()
        {
        }

        protected override void JobErrored(Exception failedException)
        {
        }

        /// <summary>
        /// It only queues the task. The next run is counted from now, not from the scheduled time.
        /// </summary>
        protected override void ProcessJob()
        {
            var service = SelfCompMobile.Instance.GetService<ISyncTaskService>();
            service.AddSyncTask(new UploadAllLogsTask());

            SetNextRunTime(LastRunFromMin);
        }
    }
}
