/*
 * Keeps the sync and scheduled-job services running. They are started directly at app start, and a
 * periodic JobScheduler job runs every 15 minutes and starts them if this process has not already
 * done so. A static flag records that the start happened.
 */
using Android.App;
using Android.App.Job;
using Android.Content;
using CoreLibrary.App;
using CoreLibrary.Scheduler;
using CoreLibrary.Sychronization;

namespace com.lormenia.selfcompapp.services
{
    [Service(Name = "com.lormenia.selfcompapp.services.SyncJobService")]
    public class SyncJobService : JobService
    {
        /// <summary>
        /// The flag is static, so it lasts for the life of the process and is reset only when a new
        /// process starts.
        /// </summary>
        private static bool _hasServiceStarted;

        /// <summary>
        /// Returning false tells JobScheduler the work finished inside this call, so no jobFinished
        /// call is expected.
        /// </summary>
        public override bool OnStartJob(JobParameters @params)
        {
            if (_hasServiceStarted) return false;

            StartServices();

            return false;
        }

        /// <summary>
        /// Returning false asks JobScheduler not to reschedule this run because of the stop.
        /// </summary>
        public override bool OnStopJob(JobParameters @params)
        {
            return false;
        }

        public static void ScheduleSyncJobService(Context context)
        {
            // keep the sync service on whenever app starts.
            StartServices();

            // schedule an auto completion failover
            var jobScheduler = (JobScheduler)context.GetSystemService(Context.JobSchedulerService);

            // Job id 1 identifies this job to JobScheduler, so scheduling again with the same id
            // replaces the earlier job instead of adding a second one.
            var builder = new JobInfo.Builder(1, new ComponentName(context, Java.Lang.Class.FromType(typeof(SyncJobService))));
            // 900000 ms is 15 minutes, the shortest period JobScheduler allows for periodic jobs.
            builder.SetPeriodic(900000); // 15 minutes.
            builder.SetRequiredNetworkType(NetworkType.Any);

            jobScheduler.Schedule(builder.Build());
        }

        /// <summary>
        /// Starts both services and sets the flag, so later OnStartJob calls in the same process
        /// return without starting them again.
        /// </summary>
        private static void StartServices()
        {
            var syncTaskService = SelfCompMobile.Instance.GetService<ISyncTaskService>();
            syncTaskService.Start();

            var scheduledJobService = SelfCompMobile.Instance.GetService<IScheduledJobService>();
            scheduledJobService.Start();

            _hasServiceStarted = true;
        }
    }
}
