/*
 * Runs the full sync pass and reports its end through MessageHub. ProcessSync downloads settings
 * and, unless a successful result calls for a mandatory app update, queues a survey info check, a
 * ProjectSyncTask for each live survey that passes the deep-link check, and the respondent upload.
 * A FullSyncFinished message is sent when the task ends, when it errors, and when it is skipped
 * for no connection or a settings-download error. Skips for any other reason send no message.
 */
using System.Collections.Generic;
using Task = System.Threading.Tasks.Task;
using CoreLibrary.App;
using CoreLibrary.Sychronization.Task.Domain;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class FullSyncTask : BaseSyncTask
    {
        public FullSyncTask()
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
            // The finished message goes out on errors as well as on a normal end.
            MessageHub.Open.Send(MessageFactory.CreateFullSyncFinished());
        }

        private void OnTaskSkipped(object sender, SyncTaskEventArgs args)
        {
            // A skip for no connection or a settings-download error sends the finished message here.
            if (args.SkipReason == SyncSkipReason.SyncDownloadSettingsError || args.SkipReason == SyncSkipReason.NoConnection)
            {
                MessageHub.Open.Send(MessageFactory.CreateFullSyncFinished());
            }
        }

        private void OnTaskEnded(object sender, SyncTaskEventArgs args)
        {
            MessageHub.Open.Send(MessageFactory.CreateFullSyncFinished());
        }

        protected override bool CheckProcess()
        {
            // always processing full sync, because it will filter out entries which aren't ready for sync
            return true;
        }

        private bool DownloadSettings()
        {
            // Returns false at the first successful result that needs a mandatory update. Failed
            // results are skipped, and an empty list returns true.
            IList<ProviderResult> providerResults = new UpdateSettingsProvider().UpdateSettings(true, true);
            foreach (var res in providerResults)
            {
                if (res.Success && UpdateManager.IsMandatoryAppUpdateRequired(res.ServerInfoId, res.InfoDictionary))
                {
                    return false;
                }
            }
            return true;
        }

        private void ProjectSync()
        {
            var mobileSurveyDataManager = new MobileSurveyDataManager();
            var deepLinkTokenDataManger = new DeepLinkTokenDataManager();

            // Queued once per pass, before any per-survey task, even when there are no live
            // surveys.
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new CheckSurveyInfoTask());

            var surveys = mobileSurveyDataManager.GetLiveSurveys();
            foreach (var survey in surveys)
            {
                // A survey gets a ProjectSyncTask only when IsDeepLinkSyncRequired returns false
                // for its server and project.
                var isProjectSyncRequired = new MobileSurveyEntryDataManager().IsDeepLinkSyncRequired(survey.ServerInfoId, survey.ProjectId);

                if (!isProjectSyncRequired)
                {
                    SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new ProjectSyncTask
                    {
                        ServerInfoId = survey.ServerInfoId,
                        ProjectId = survey.ProjectId
                    });
                }
            }
        }

        private void UploadRespondents()
        {
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadAllRespondentDataTask());
        }

        protected override void ProcessSync()
        {
            // After a mandatory-update result nothing is queued. Unlike the background pass, a
            // full pass never queues resource or email tasks.
            if (!DownloadSettings())
            {
                return;
            }

            ProjectSync();
            UploadRespondents();
        }
    }
}
