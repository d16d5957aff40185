/*
 * Job scheduler that can start, stop, stop and wait, and accept scheduled jobs.
 */
using CoreLibrary.Scheduler.Job;

namespace CoreLibrary.Scheduler
{
    public interface IScheduledJobService
    {
        void Start();
        void Stop();
        void StopAndWait();

        void AddScheduledJob(BaseScheduledJob job);
    }
}
