/*
 * Runs the background sync pass. ProcessSync downloads settings directly, and unless a successful
 * result calls for a mandatory app update, it queues the remaining work as separate tasks through
 * ISyncTaskService instead of doing that work here. Resource downloads are queued only when
 * DownloadResources is set, and at most once per server. The survey info and package checks, the
 * respondent upload and the email upload are queued after them. Task errors are logged with the
 * info dictionary built in Initialize.
 */
using Task = System.Threading.Tasks.Task;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Task.Domain;
using CoreLibrary.Data;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    /// <summary>
    /// Periodic sync: settings, optional resources, the survey and package checks, respondent upload and e-mail
    /// upload. It stops if a mandatory update is required.
    /// </summary>
    public class BackgroundSyncTask : BaseSyncTask
    {
        /// <summary>
        /// When true, ProcessSync queues one resource download per server before the survey checks.
        /// It stays false unless the caller sets it.
        /// </summary>
        public bool DownloadResources { get; set; }

        public BackgroundSyncTask()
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

        /// <summary>
        /// Returns false as soon as one successful provider result needs a mandatory app update.
        /// Failed results are never checked, and an empty result list gives true.
        /// </summary>
        private bool DownloadSettings()
        {
            var providerResults = new UpdateSettingsProvider().UpdateSettings(true, true);
            foreach (var iter in providerResults)
            {
                if (iter.Success && UpdateManager.IsMandatoryAppUpdateRequired(iter.ServerInfoId, iter.InfoDictionary))
                {
                    return false;
                }
            }
            return true;
        }

        private void UploadRespondents()
        {
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadAllRespondentDataTask());
        }

        private void UploadEmails()
        {
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new UploadEmailsTask());
        }
        
        private void ProjectSync()
        {
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new CheckSurveyInfoTask());
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new CheckSurveyPackageTask());
        }

        private void ResourcesSync()
        {
            var mobileSurveyDataManager = new MobileSurveyDataManager();
            var surveys = mobileSurveyDataManager.GetLiveSurveys();
            // Records which ServerInfoId values already have a DownloadResourcesTask, so surveys
            // that share a server queue only one. For example, live surveys on servers 1, 1 and 2
            // queue two tasks.
            var dedup = new System.Collections.Generic.Dictionary<int, bool>();
            foreach (var survey in surveys)
            {
                if (dedup.ContainsKey(survey.ServerInfoId))
                {
                    continue;
                }
                SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new DownloadResourcesTask
                {
                    ServerInfoId = survey.ServerInfoId
                });
                dedup[survey.ServerInfoId] = true;
            }
        }

        protected override void ProcessSync()
        {
            // When settings call for a mandatory update, nothing is queued, so none of the tasks
            // below run in this pass.
            if (!DownloadSettings())
            {
                return;
            }
            if (DownloadResources)
            {
                ResourcesSync();
            }
            ProjectSync();
            UploadRespondents();
            UploadEmails();
        }
    }
}
