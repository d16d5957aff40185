/*
 * Queues one UploadRespondentsTask for each live survey, passing the survey's server and project,
 * and uploads nothing itself. Unlike the other tasks here that only queue work, CheckProcess
 * returns the result of UpdateManager.ValidateMandatoryAppVersion.
 */
using Task = System.Threading.Tasks.Task;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class UploadAllRespondentDataTask : BaseSyncTask
    {
        public UploadAllRespondentDataTask()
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
            return UpdateManager.ValidateMandatoryAppVersion();
        }

        protected override void ProcessSync()
        {
            var mobileSurveyDataManager = new MobileSurveyDataManager();
            var surveys = mobileSurveyDataManager.GetLiveSurveys();
            // Every live survey queues its own task. No de-duplication by server or project is
            // done here, unlike the resource queuing in the background pass.
            foreach (var survey in surveys)
            {
                SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadRespondentsTask
                {
                    ServerInfoId = survey.ServerInfoId,
                    ProjectId = survey.ProjectId
                });
            }
        }        
    }
}
