/*
 * Downloads one project's files for a server in three steps: survey resources, the project's
 * content files, then the survey package. It stops when ProcessNestedDeepLinkError rejects a
 * step's DeepLinkResult. The event handlers keep the project's syncing flag in SyncStatusManager
 * set from queueing or start until the task ends, errors, is skipped or is cancelled. Each change
 * asks the survey list view to refresh. When run inside the deep-link flow, its failures are
 * reported under the Packages stage.
 */
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Sychronization.DeepLink;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task.Domain;

namespace CoreLibrary.Sychronization.Task
{
    public class ProjectSyncTask : BaseProjectSyncTask
    {
        /// <summary>
        /// The stage the deep-link flow reports when this task's DeepLinkResult is unsuccessful.
        /// </summary>
        public override DeepLinkStage DeepLinkStage => DeepLinkStage.Packages;

        public ProjectSyncTask()
        {
            TaskStarted += OnTaskStarted;
            TaskErrored += OnTaskErrored;
            TaskSkipped += OnTaskSkipped;
            TaskEnded += OnTaskEnded;
            TaskQueued += OnTaskQueued;
            TaskCancelled += OnTaskCancelled;
        }

        protected override void Initialize()
        {
            // Set before base.Initialize(), whose server lookup can throw, so OnTaskErrored can log.
            ResponseOptions = new HttpResponseOptions {InfoDictionary = GetInfoDictionary()};
            base.Initialize();
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
            // An error is also raised as a deep-link error, and the syncing flag is cleared so an
            // errored run does not leave the project marked as syncing.
            RaiseDeepLinkError(args);
            NotifyProjectSyncCompleted();
        }

        protected override bool CheckProcess()
        {
            // With a mandatory update pending for this server, nothing is downloaded.
            if (UpdateManager.IsMandatoryAppUpdateRequired(ServerInfoId))
                return false;
            
            return true;
        }

        private void OnTaskSkipped(object sender, SyncTaskEventArgs args)
        {
            if (args.SkipReason == SyncSkipReason.NoConnection)
                DeepLinkSyncUtils.NotifyDeepLinkFailure(DeepLinkStage.Packages,
                    DeepLinkFailType.ConnectionFailure);

            NotifyProjectSyncCompleted();
        }

        private void OnTaskCancelled(object sender, SyncTaskEventArgs args)
        {
            NotifyProjectSyncCompleted();
        }

        private void OnTaskEnded(object sender, SyncTaskEventArgs args)
        {
            NotifyProjectSyncCompleted();
        }

        private void OnTaskStarted(object sender, SyncTaskEventArgs args)
        {
            NotifyProjectSyncStarted();
        }

        private void OnTaskQueued(object sender, SyncTaskEventArgs args)
        {
            // Queued and started both mark the project as syncing, so the list shows it before
            // work begins.
            NotifyProjectSyncStarted();
        }

        protected override void ProcessSync()
        {
            // Resources come before content files and the package; a failed step skips the rest.
            if (!SyncSurveyResources()) return;

            if (!SyncContentFiles()) return;

            SyncSurveyPackage();
        }

        private bool SyncSurveyResources()
        {
            var downloadResourcesTask = new DownloadResourcesTask {ServerInfoId = ServerInfoId};
            downloadResourcesTask.Sync();
            return ProcessNestedDeepLinkError(downloadResourcesTask.DeepLinkResult);
        }

        private bool SyncContentFiles()
        {
            var provider = new DownloadSurveyPackageProvider();
            var result = provider.SyncContentFiles(ServerInfoId, ProjectId);
            return ProcessNestedDeepLinkError(result.DeepLinkResult);
        }

        private bool SyncSurveyPackage()
        {
            var provider = new DownloadSurveyPackageProvider();
            var result = provider.SyncSurveyPackage(ServerInfoId, ProjectId);
            return ProcessNestedDeepLinkError(result.DeepLinkResult);
        }

        private void NotifyProjectSyncStarted()
        {
            SyncStatusManager.Instance.SetSyncingStatus(ServerInfoId, ProjectId, true);
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        private void NotifyProjectSyncCompleted()
        {
            SyncStatusManager.Instance.SetSyncingStatus(ServerInfoId, ProjectId, false);
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }
    }
}
