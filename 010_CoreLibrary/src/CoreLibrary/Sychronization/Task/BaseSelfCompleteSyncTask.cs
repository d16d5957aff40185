/*
 * Base for sync tasks tied to one server record. ServerInfoId selects the server whose host and
 * self-complete token SyncTaskUtils looks up, and Initialize records the host in the task's log
 * info, so ServerInfoId has to be set before Sync runs.
 */
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Sychronization.Http;
using Newtonsoft.Json;

namespace CoreLibrary.Sychronization.Task
{
    public abstract class BaseSelfCompleteSyncTask : BaseSyncTask
    {
        public int ServerInfoId { get; set; }

        protected override void Initialize()
        {
            AddInfo("ServerHost", GetServerHost());
        }

        protected string GetSelfCompleteToken()
        {
            return SyncTaskUtils.GetSelfCompleteToken(ServerInfoId);
        }

        protected string GetServerHost()
        {
            return SyncTaskUtils.GetServerHost(ServerInfoId);
        }
    }

}
