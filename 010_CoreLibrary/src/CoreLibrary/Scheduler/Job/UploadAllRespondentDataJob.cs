/*
 * Recurring job that only queues a BackgroundSyncTask on the sync task service and then schedules
 * itself 30 minutes later. The upload itself runs later on the sync service's background work, not
 * inside this job.
 */
using System;
using CoreLibrary.App;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Task;

namespace CoreLibrary.Scheduler.Job
{
    public class UploadAllRespondentDataJob : BaseScheduledJob
    {
        public const int LastRunFromMin = 30;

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

        protected override void ProcessJob()
        {
            var service = SelfCompMobile.Instance.GetService<ISyncTaskService>();
            service.AddSyncTask(new BackgroundSyncTask());

            SetNextRunTime(LastRunFromMin);
        }
    }
}
