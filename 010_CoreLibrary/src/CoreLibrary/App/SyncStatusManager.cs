using System.Collections.Generic;

namespace CoreLibrary.App
{
    /// <summary>
    /// Remembers in memory which projects are syncing right now, so a second sync of the same
    /// project is not queued.
    /// </summary>
    public class SyncStatusManager
    {
        private readonly HashSet<string> _syncingProjects = new HashSet<string>();

        public static SyncStatusManager Instance { get; } = new SyncStatusManager();

        public bool GetSyncingStatus(int serverInfoId, string projectId)
        {
            lock (_syncingProjects)
            {
                return _syncingProjects.Contains(serverInfoId + "/" + projectId);
            }
        }

        public void SetSyncingStatus(int serverInfoId, string projectId, bool isSyncing)
        {
            lock (_syncingProjects)
            {
                if (isSyncing)
                {
                    _syncingProjects.Add(serverInfoId + "/" + projectId);
                }
                else
                {
                    _syncingProjects.Remove(serverInfoId + "/" + projectId);
                }
            }
        }
    }
}
