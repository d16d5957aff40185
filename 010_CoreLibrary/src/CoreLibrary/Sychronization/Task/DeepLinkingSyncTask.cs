/*
 * Runs the whole deep-link setup for one server host. It fetches a self-complete token for a
 * project if needed, then downloads settings, survey info, the survey package and the respondent,
 * stopping at the first failed stage. Each stage is a nested sync task or provider whose
 * DeepLinkResult passes through ProcessDeepLinkResult, which stores and broadcasts any failure
 * under that stage. Fields filled by earlier stages (server id, survey id, server and local
 * respondent ids) feed the later ones, so the order in ProcessSync is required. The survey entry
 * is marked synced and success announced only when every stage succeeds.
 */
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Sychronization.DeepLink;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task.Domain;
using CoreLibrary.Utils;

namespace CoreLibrary.Sychronization.Task
{
    public class DeepLinkingSyncTask : BaseSyncTask
    {
        public string SelfCompleteToken { get; set; }
        public string ServerHost { get; set; }
        public string ProjectId { get; set; }

        /// <summary>
        /// Server row id obtained for ServerHost; every nested task and data manager here is keyed
        /// by it.
        /// </summary>
        private int _deepLinkServerInfoId;
        /// <summary>
        /// Survey id read from the survey-info download; later stages use it rather than the
        /// ProjectId property.
        /// </summary>
        private string _deepLinkProjectId;
        private int _localRespondentId;
        private int _serverRespondentId;
        private bool _isDeepLinkTokenTriggered;

        public DeepLinkingSyncTask()
        {
            TaskErrored += OnTaskErrored;
            TaskSkipped += OnTaskSkipped;

            // Stays -1 until SyncRespondent stores the downloaded respondent's local id.
            _localRespondentId = -1;
        }

        protected override void Initialize()
        {
            AddInfo("SelfCompleteToken", SelfCompleteToken);
            AddInfo("ServerHost", ServerHost);

            // OnTaskErrored reads ResponseOptions.InfoDictionary, so it must be set here.
            ResponseOptions = new HttpResponseOptions {InfoDictionary = GetInfoDictionary()};
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
            NotifyDeepLinkFailure(DeepLinkStage.DeepLink, DeepLinkFailType.GeneralError);
        }

        protected override bool CheckProcess()
        {
            // When the mandatory version check fails, the failure is stored and a local
            // notification is shown before the process is refused.
            if (!UpdateManager.ValidateMandatoryAppVersion())
            {
                DeepLinkSyncUtils.SetDeepLinkFail();
                DeepLinkSyncUtils.SendLocalNotificationDeepLinkFailure();

                return false;
            }

            return true;
        }

        private void OnTaskSkipped(object sender, SyncTaskEventArgs args)
        {
            if (args.SkipReason == SyncSkipReason.NoConnection)
                NotifyDeepLinkFailure(DeepLinkStage.DeepLink, DeepLinkFailType.ConnectionFailure);
        }

        private bool RequiresDeepLinkToken()
        {
            // Example: an empty SelfCompleteToken with ProjectId "p1" needs a token fetch; a
            // supplied token never does, whatever ProjectId holds.
            return string.IsNullOrEmpty(SelfCompleteToken) && !string.IsNullOrEmpty(ProjectId);
        }

        protected override void ProcessSync()
        {
            _deepLinkServerInfoId = MultiServerManager.Instance.InitializeServer(ServerHost).Id;
            DeepLinkSyncUtils.NotifyDeepLinkStarted(_deepLinkServerInfoId, ProjectId);

            _isDeepLinkTokenTriggered = RequiresDeepLinkToken();
            // The token fetch must come before InitializeDeepLink, which stores SelfCompleteToken
            // against the server id.
            if (_isDeepLinkTokenTriggered && !GetDeepLinkToken())
                return;

            var deepLinkToken = InitializeDeepLink();

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.Start);
            if (!SyncSettings())
                return;

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.Settings);
            if (!SyncSurveyInfo())
                return;

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.SurveyInfo);
            // Needs _deepLinkProjectId and _serverRespondentId from SyncSurveyInfo, so it cannot
            // move above that stage.
            InitializeSurvey(deepLinkToken);
            if (!SyncSurveyPackage())
                return;
            
            if (!SyncRespondent())
                return;

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.Respondent);
            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.Completed);

            // Reached only when every stage returned true; each early return has already reported
            // its own failure.
            NotifyDeepLinkLinkSuccess();
        }

        private DeepLinkToken InitializeDeepLink()
        {
            return new DeepLinkTokenDataManager().CreateDeepLinkToken(_deepLinkServerInfoId, SelfCompleteToken);
        }


        /// <returns>True if process succeeds to the end. False means that process stopped for some reason</returns>
        private bool SyncSettings()
        {
            var provider = new UpdateSettingsProvider();
            var result = provider.UpdateSettings(_deepLinkServerInfoId, true, true);

            if (result.Success)
            {
                //if mandatory check error -> return false -> never do anything
                if (UpdateManager.IsMandatoryAppUpdateRequired(_deepLinkServerInfoId, result.InfoDictionary))
                {
                    NotifyDeepLinkFailure(DeepLinkStage.Settings, DeepLinkFailType.MandatoryAppVersionCheckFail);
                    return false;
                }
            }
            else
                RaiseDeepLinkError(result.StatusCode);

            return ProcessDeepLinkResult(DeepLinkResult, DeepLinkStage.Settings);
        }

        private bool SyncSurveyInfo()
        {
            var downloadSurveyInfoTask = new DownloadSurveyInfoTask
            {
                ServerInfoId = _deepLinkServerInfoId,
                SelfCompleteToken = SelfCompleteToken
            };
            downloadSurveyInfoTask.Sync();

            // These are read after Sync even if it failed; a failed result stops ProcessSync
            // before they are used.
            _deepLinkProjectId = downloadSurveyInfoTask.GetSurveyId();
            _serverRespondentId = downloadSurveyInfoTask.GetRespondentId();

            return ProcessDeepLinkResult(downloadSurveyInfoTask);
        }

        private void InitializeSurvey(DeepLinkToken deepLinkToken)
        {
            // Only a token row without a project id gets the survey id and server respondent id
            // from survey info; a row that already has one is left unchanged.
            if (deepLinkToken.ProjectId.Length == 0)
            {
                new DeepLinkTokenDataManager().UpdateProjectIdAndServerRespondentId(deepLinkToken, _deepLinkProjectId, _serverRespondentId);
            }

            var dataManager = new AppDatabaseManager(MultiServerManager.Instance.GetPathProvider(_deepLinkServerInfoId));
            // Creates the project database and the app-side project database under this server's
            // path provider before the package and respondent downloads run.
            dataManager.CreateProjectDatabase(_deepLinkProjectId);
            dataManager.CreateAppProjectDatabase(_deepLinkServerInfoId, _deepLinkProjectId);
        }

        private bool GetDeepLinkToken()
        {
            var deepLinkTokenTask = new DeepLinkTokenTask {ServerHost = ServerHost, ProjectId = ProjectId};
            deepLinkTokenTask.Sync();

            // The fetched token replaces SelfCompleteToken even if the task failed; the returned
            // bool decides whether ProcessSync continues.
            SelfCompleteToken = deepLinkTokenTask.GetDeepLinkToken();
            return ProcessDeepLinkResult(deepLinkTokenTask);
        }

        private bool SyncSurveyPackage()
        {
            var projectSyncTask = new ProjectSyncTask
            {
                ServerInfoId = _deepLinkServerInfoId,
                ProjectId = _deepLinkProjectId
            };
            projectSyncTask.Sync();
            return ProcessDeepLinkResult(projectSyncTask);
        }

        private bool SyncRespondent()
        {
            var downloadRespondentTask = new DownloadRespondentTask
            {
                ServerInfoId = _deepLinkServerInfoId,
                ProjectId = _deepLinkProjectId,
                ServerRespondentId = _serverRespondentId
            };
            downloadRespondentTask.Sync();

            _localRespondentId = downloadRespondentTask.GetLocalRespondentId();
            return ProcessDeepLinkResult(downloadRespondentTask);
        }

        private bool ProcessDeepLinkResult(BaseSyncTask syncTask)
        {
            // Uses the nested task's own stage, so a failure inside ProjectSyncTask is reported as
            // Packages.
            return ProcessDeepLinkResult(syncTask.DeepLinkResult, syncTask.DeepLinkStage);
        }

        private bool ProcessDeepLinkResult(DeepLinkResult result, DeepLinkStage stage)
        {
            // On failure, the stage and fail type are both stored and broadcast through
            // NotifyDeepLinkFailure.
            if (!result.IsSuccess)
                NotifyDeepLinkFailure(stage, result.FailType);

            return result.IsSuccess;
        }
            
        private void NotifyDeepLinkLinkSuccess()
        {
            // Clears the deep-link-sync-required flag for this survey entry before recording
            // success for the server, project and local respondent.
            new MobileSurveyEntryDataManager().SetDeepLinkSyncIsRequired(_deepLinkServerInfoId, _deepLinkProjectId, _localRespondentId, false);

            DeepLinkSyncUtils.SetDeepLinkSuccess(_deepLinkServerInfoId, _deepLinkProjectId, _localRespondentId);
            DeepLinkSyncUtils.NotifyDeepLinkSuccess();
        }

        private void NotifyDeepLinkFailure(DeepLinkStage stage, DeepLinkFailType failType)
        {
            DeepLinkSyncUtils.SetDeepLinkFail(stage, failType);
            DeepLinkSyncUtils.NotifyDeepLinkFailure(stage, failType);
        }
    }
}
