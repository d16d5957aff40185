/*
 * Queues sync tasks as persisted SyncTaskInfo rows and later runs them one by one. AddTaskInfo
 * serializes a task into a Ready row. RunAll repeatedly takes the next Ready row, rebuilds its
 * task, and runs it when the device is online and the connection type fits the task. Task events
 * write status changes back to the rows, and once a pass has run at least one task, the stored
 * rows are cleared.
 */
using System;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Sychronization.Task;

namespace CoreLibrary.Sychronization
{
    public class SyncTaskRunner
    {
        private readonly SyncTaskInfoDataManager _syncInfoDataManager;
        /// <summary>
        /// Volatile so that other threads polling IsSyncing or GetCurrentDirection see the latest
        /// values while RunAll works.
        /// </summary>
        private volatile bool _isSyncing;
        private volatile SyncDirection _currentSyncDirection;

        public bool IsSyncing => _isSyncing;

        public SyncDirection GetCurrentDirection()
        {
            return _currentSyncDirection;
        }

        public SyncTaskRunner()
        {
            _syncInfoDataManager = new SyncTaskInfoDataManager();
            _isSyncing = false;
        }

        /// <summary>
        /// A MaxQueueCount of 0 means no limit. Otherwise Ready rows of the same type are counted;
        /// e.g. a limit of 2 with 2 Ready rows refuses the new task.
        /// </summary>
        private bool AllowTaskToBeQueued(BaseSyncTask task)
        {
            if (task.MaxQueueCount == 0)
            {
                return true;
            }
            var taskType = SyncTaskTypeMapper.GetTaskType(task.GetType());
            return _syncInfoDataManager.GetCountForReadySyncTaskInfos(taskType) < task.MaxQueueCount;
        }

        /// <summary>
        /// Returns -1 when the queue limit refuses the task, otherwise whatever InsertSyncTaskInfo
        /// returns for the new Ready row. NotifyQueueAdded runs before serialization, so any state
        /// it changes is captured in the stored content.
        /// </summary>
        public int AddTaskInfo(BaseSyncTask task)
        {
            if (!AllowTaskToBeQueued(task))
            {
                return -1;
            }
            
            task.NotifyQueueAdded();

            var info = new SyncTaskInfo()
            {
                Status = SyncTaskStatus.Ready,
                Type = SyncTaskTypeMapper.GetTaskType(task.GetType()),
                Content = SyncTaskSerializer.Serialize(task)
            };

            return _syncInfoDataManager.InsertSyncTaskInfo(info);
        }

        public void RunAll(Func<bool> isRunning)
        {
            var info = _syncInfoDataManager.GetNextSyncTaskInfo(SyncTaskStatus.Ready);
            var connected = SelfCompMobile.Instance.GetService<IDeviceManager>().ConnectionStatus.IsOnline;
            // Connectivity and isRunning are rechecked before each task, so a stop request or a
            // lost connection takes effect at the next task.
            while (info != null)
            {
                if (!isRunning.Invoke())
                {
                    break;
                }

                var task = DeserializeSyncTask(info);
                if (task == null)
                {
                    ConsoleLogger.Warning("Invalid TaskType found: " + info.Type);
                    // A row that cannot be rebuilt is marked Finished so that GetNextSyncTaskInfo
                    // does not return it again and the loop can move on.
                    _syncInfoDataManager.UpdateSyncTaskInfoStatus(info.Id, SyncTaskStatus.Finished);
                }
                else
                {
                    if (connected && ApplyConnectionFilter(task))
                    {
                        if (!_isSyncing)
                        {
                            _isSyncing = true;
                        }
                        var taskDef = SyncTaskTypeMapper.GetSyncTypeDef(info.Type);
                        _currentSyncDirection = taskDef.Direction;
                        RunSync(task);
                    }
                    else
                    {
                        // The task is not run. If SkipSync raises TaskSkipped, the handler wired
                        // in DeserializeSyncTask marks the row Finished.
                        task.SkipSync(SyncSkipReason.NoConnection);
                    }
                }
                info = _syncInfoDataManager.GetNextSyncTaskInfo(SyncTaskStatus.Ready);
                connected = SelfCompMobile.Instance.GetService<IDeviceManager>().ConnectionStatus.IsOnline;
            };

            // Rows are cleared only when some task actually ran, so a pass that skipped everything
            // keeps its rows.
            if (_isSyncing)
            {
                _syncInfoDataManager.ClearSyncTaskInfo();
                _isSyncing = false;
            }
        }

        public void CancelQueuedSyncTasks()
        {
            // Each Ready row is rebuilt only to call NotifyTaskCancelled on its task; rows whose
            // type has no class are passed over.
            foreach (var info in _syncInfoDataManager.GetSyncTaskInfos(SyncTaskStatus.Ready))
            {
                var task = DeserializeSyncTask(info);
                task?.NotifyTaskCancelled();
            }
            _syncInfoDataManager.CancelReadySyncTaskInfo();
        }

        public bool HasMoreSync()
        {
            return _syncInfoDataManager.HasSyncTask(SyncTaskStatus.Ready);
        }

        /// <summary>
        /// GprsOnly passes only on GPRS and WifiOnly only on Wifi; every other filter value passes
        /// on any connection.
        /// </summary>
        private bool ApplyConnectionFilter(BaseSyncTask task)
        {
            var conInfo = SelfCompMobile.Instance.GetService<IDeviceManager>().ConnectionStatus;
            switch (task.ConnectionFilter)
            {
                case SyncConnectionFilter.GprsOnly:
                    if (conInfo.ConnectionType != ConnectionType.GPRS)
                    {
                        return false;
                    }
                    break;
                case SyncConnectionFilter.WifiOnly:
                    if (conInfo.ConnectionType != ConnectionType.Wifi)
                    {
                        return false;
                    }
                    break;
                default:
                    return true;

            }
            return true;
        }

        /// <summary>
        /// Virtual so that a subclass can change how a task is executed; RunAll calls it for each
        /// task that passes the checks.
        /// </summary>
        protected virtual void RunSync(BaseSyncTask task)
        {
            task.Sync();
        }

        /// <summary>
        /// Returns null when the type has no class or the row is gone. Otherwise the row moves to
        /// InQueue, and the task's started, errored, ended and skipped events set it to Progress,
        /// Errored, Finished and Finished, each keyed by the event's InfoId.
        /// </summary>
        private BaseSyncTask DeserializeSyncTask(SyncTaskInfo info)
        {
            var taskType = SyncTaskTypeMapper.GetClassType(info.Type);
            if (taskType == null)
            {
                return null;
            }

            var taskInfo = _syncInfoDataManager.GetSyncTaskInfo(info.Id);
            if (taskInfo == null)
            {
                return null;
            }

            var task = (BaseSyncTask)SyncTaskSerializer.Deserialize(info.Content, taskType);
            task.InfoId = info.Id;
            
            _syncInfoDataManager.UpdateSyncTaskInfoStatus(task.InfoId, SyncTaskStatus.InQueue);

            task.TaskStarted += (sender, args) =>
            {
                _syncInfoDataManager.UpdateSyncTaskInfoStatus(args.InfoId, SyncTaskStatus.Progress);
            };

            task.TaskErrored += (sender, args) =>
            {
                _syncInfoDataManager.UpdateSyncTaskInfoStatus(args.InfoId, SyncTaskStatus.Errored);
            };

            task.TaskEnded += (sender, args) =>
            {
                _syncInfoDataManager.UpdateSyncTaskInfoStatus(args.InfoId, SyncTaskStatus.Finished);
            };

            task.TaskSkipped += (sender, args) =>
            {
                _syncInfoDataManager.UpdateSyncTaskInfoStatus(args.InfoId, SyncTaskStatus.Finished);
            };

            return task;
        }
    }
}
