/*
 * Downloads everything a project needs in three steps: resources, then content files, then the
 * survey package. It throws SelfCompMobileSyncException at the first step that fails, so later
 * steps do not run. Each step's DeepLinkResult goes through ProcessNestedDeepLinkError, whose
 * boolean decides whether the step succeeded. The start, end, error and cancel handlers keep the
 * project's syncing status in SyncStatusManager and refresh the survey list view. Start sets
 * syncing to true, end and error set it to false, and cancel only refreshes the view.
 */
using CoreLibrary.App;
using CoreLibrary.App.Dependencies;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task.Domain;
using CoreLibrary.Utils;
using Newtonsoft.Json;
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;

namespace CoreLibrary.Sychronization.Task
{
    public class UpdateSurveyPackageTask : BaseProjectSyncTask
    {
        protected override void Initialize()
        {
            base.Initialize();

            TaskStarted += OnTaskStarted;
            TaskEnded += OnTaskEnded;
            TaskErrored += OnTaskErrored;
            TaskCancelled += OnTaskCancelled;
            // ErrorMessage is the only message given here, and SeeOtherAsOk is left unset, unlike
            // the other tasks.
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                ErrorMessage = "Failed to download survey package"
            };
        }
        
        private void OnTaskCancelled(object sender, SyncTaskEventArgs args)
        {
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        private void OnTaskEnded(object sender, SyncTaskEventArgs args)
        {
            SyncStatusManager.Instance.SetSyncingStatus(ServerInfoId, ProjectId, false);

            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        private void OnTaskStarted(object sender, SyncTaskEventArgs args)
        {
            SyncStatusManager.Instance.SetSyncingStatus(ServerInfoId, ProjectId, true);
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            SyncStatusManager.Instance.SetSyncingStatus(ServerInfoId, ProjectId, false);
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        protected override void ProcessSync()
        {
            if (!SyncSurveyResources())
            {
                throw new SelfCompMobileSyncException("Download Resource Files Failed");
            }

            if (!SyncContentFiles())
            {
                throw new SelfCompMobileSyncException("Download Content Files Failed");
            }

            if (!SyncSurveyPackage())
            {
                throw new SelfCompMobileSyncException("Download Survey Package Failed");
            }
        }
        
        private bool SyncSurveyResources()
        {
            // The nested DownloadResourcesTask gets only ServerInfoId, so its run is not tied to
            // this task's ProjectId.
            var downloadResourcesTask = new DownloadResourcesTask { ServerInfoId = ServerInfoId };
            downloadResourcesTask.Sync();
            return ProcessNestedDeepLinkError(downloadResourcesTask.DeepLinkResult);
        }

        private bool SyncContentFiles()
        {
            // Content files come before the package because of the step order in ProcessSync; a
            // deep link error here prevents the package download.
            return ProcessNestedDeepLinkError(new DownloadSurveyPackageProvider().SyncContentFiles(ServerInfoId, ProjectId).DeepLinkResult);
        }

        private bool SyncSurveyPackage()
        {
            return ProcessNestedDeepLinkError(new DownloadSurveyPackageProvider().SyncSurveyPackage(ServerInfoId, ProjectId).DeepLinkResult);
        }
    }
}
