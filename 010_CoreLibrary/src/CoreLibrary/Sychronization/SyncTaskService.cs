/*
 * Background service wrapped around a SyncTaskRunner. Callers queue sync tasks with AddSyncTask,
 * which wakes the service, and each pass runs all queued tasks. The service reports more work for
 * as long as the runner has sync pending. SyncTaskDef pairs a task type with a direction.
 */
using CoreLibrary.App;
using CoreLibrary.Utils;
using CoreLibrary.Sychronization.Task;

namespace CoreLibrary.Sychronization
{
    public class SyncTaskService : BackgroundService, ISyncTaskService
    {
        private SyncTaskRunner _syncTaskRunner;
        public bool IsSyncing => _syncTaskRunner.IsSyncing;

        public SyncTaskService()
        {
            _syncTaskRunner = new SyncTaskRunner();
        }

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

        public bool IsRunning()
        {
            return IsServiceRunning();
        }
        #endregion

        public int AddSyncTask(BaseSyncTask task)
        {
            // _lock comes from the base service. Holding it across both the add and the wakeup
            // keeps concurrent calls to AddSyncTask from interleaving.
            lock (_lock)
            {
                int count = _syncTaskRunner.AddTaskInfo(task);
                WakeupService();

                return count;
            }
        }

        public SyncDirection GetCurrentDirection()
        {
            return _syncTaskRunner.GetCurrentDirection();
        }

        #region Background Service
        protected override void ServiceWorkStarted()
        {
        }

        protected override void ProcessWork()
        {
            // IsRunning is passed as a callback, so the runner can check whether the service is
            // still running.
            _syncTaskRunner.RunAll(IsRunning);
        }

        protected override bool HasMoreWork()
        {
            return _syncTaskRunner.HasMoreSync();
        }

        /// <summary>
        /// Delegates to the runner only; the service itself keeps running.
        /// </summary>
        public void CancelQueuedSyncTasks()
        {
            _syncTaskRunner.CancelQueuedSyncTasks();
        }

        public override string ServiceName => "SyncTask";
        public override int SleepTime => 30;
        #endregion
    }

    #region SyncTaskInfo
    public class SyncTaskDef
    {
        public static SyncTaskDef Create(SyncTaskType type, SyncDirection direction)
        {
            return new SyncTaskDef()
            {
                TaskType = type,
                Direction = direction
            };
        }

        public SyncTaskType TaskType { get; set; }
        public SyncDirection Direction { get; set; }
    }
    #endregion
}
