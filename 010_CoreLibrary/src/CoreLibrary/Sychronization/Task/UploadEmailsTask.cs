/*
 * Queues one UploadEmailTask for each live survey, passing its server and project, so each
 * project's emails are uploaded and cleared by their own task. This task sends nothing itself and
 * does not override CheckProcess.
 */
using Task = System.Threading.Tasks.Task;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class UploadEmailsTask : BaseSyncTask
    {
        public UploadEmailsTask()
        {
            TaskErrored += OnTaskErrored;
            TaskSkipped += OnTaskSkipped;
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

        protected override void ProcessSync()
        {
            var mobileSurveyDataManager = new MobileSurveyDataManager();
            var surveys = mobileSurveyDataManager.GetLiveSurveys();
            foreach (var survey in surveys)
            {
                // The loop only creates and queues the tasks; the sync task service runs them.
                SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadEmailTask
                {
                    ServerInfoId = survey.ServerInfoId,
                    ProjectId = survey.ProjectId
                });
            }
        }
    }
}
