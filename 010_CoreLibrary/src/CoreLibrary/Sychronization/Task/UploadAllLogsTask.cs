/*
 * Queues the log uploads: one UploadBugReportTask for each stored server info entry, then a single
 * UploadEventLogsTask. With no server entries, only the event log task is queued. This task does
 * no uploading itself, and its CheckProcess does not check the app version.
 */
using Task = System.Threading.Tasks.Task;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class UploadAllLogsTask : BaseSyncTask
    {
        public UploadAllLogsTask()
        {
            TaskErrored += OnTaskErrored;
            TaskSkipped += OnTaskSkipped;
            TaskEnded += OnTaskEnded;
        }

        protected override void Initialize()
        {
            ResponseOptions = new HttpResponseOptions {InfoDictionary = GetInfoDictionary()};
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
        }

        private void OnTaskSkipped(object sender, SyncTaskEventArgs args)
        {

        }

        private void OnTaskEnded(object sender, SyncTaskEventArgs args)
        {

        }

        protected override bool CheckProcess()
        {
            return true;
        }      

        protected override void ProcessSync()
        {
            var dataManager = new Data.ServerInfoDataManager();
            var serverInfoItems = dataManager.GetServerInfoList();
            foreach (var item in serverInfoItems)
            {
                // Each bug report task receives the entry's Id as its ServerInfoId, so reports are
                // read and sent per server.
                SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadBugReportTask
                {
                    ServerInfoId = item.Id
                });
            }

            // Queued once regardless of how many servers exist, and after the bug report tasks.
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadEventLogsTask());
        }
    }
}
