/*
 * Base class for persisted jobs. Process runs the hooks in this order: JobStarted, then
 * CheckProcess, then ProcessJob only if CheckProcess returned true, then JobEnded. Any exception
 * from these hooks goes to JobErrored and skips the remaining steps. NextRunTime is left out of
 * the JSON, so the scheduler must store and restore it separately.
 */
using System;
using Newtonsoft.Json;

namespace CoreLibrary.Scheduler.Job
{
    public abstract class BaseScheduledJob
    {
        public string JobId { get; set; }
        [JsonIgnore] public DateTime NextRunTime { get; set; }
        public abstract bool IsRecurring { get; }

        public void Process()
        {
            try
            {
                JobStarted();
                if (CheckProcess())
                {
                    ProcessJob();
                }

                JobEnded();
            }
            catch (Exception e)
            {
                JobErrored(e);
            }
        }

        protected void SetNextRunTime(int minutes)
        {
            NextRunTime = DateTime.UtcNow.AddMinutes(minutes);
        }

        protected abstract void JobStarted();
        protected abstract void JobEnded();
        protected abstract void JobErrored(Exception failedException);
        protected abstract bool CheckProcess();
        protected abstract void ProcessJob();
    }
}
