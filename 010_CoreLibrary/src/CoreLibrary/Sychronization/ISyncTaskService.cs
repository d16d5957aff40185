/*
 * Sync task service: start and stop it, add tasks (each add returns an int), report the current
 * direction and cancel queued tasks.
 */
using CoreLibrary.Sychronization.Task;

namespace CoreLibrary.Sychronization
{
    public interface ISyncTaskService
    {
        bool IsSyncing { get; }
        void Start();
        void Stop();
        void StopAndWait();
        bool IsRunning();

        int AddSyncTask(BaseSyncTask task);

        App.SyncDirection GetCurrentDirection();
        void CancelQueuedSyncTasks();
    }
}
