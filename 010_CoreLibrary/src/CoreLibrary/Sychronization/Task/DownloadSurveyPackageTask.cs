/*
 * Downloads a survey package for one project, stores it as a zip in the surveys root and extracts
 * it into the project folder. The survey's sync status is updated at each stage and the survey
 * list view is refreshed. ProcessSync moves through Downloading, then the recorded downloaded file
 * and version, then Extracting, then Ready. It skips straight to Ready when the provider reports
 * nothing to process. On error the status becomes Failed; on cancel the list view is only
 * refreshed.
 */
using System;
using System.IO;
using Lormenia.Capi.Mobile.Common;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task.Domain;
using CoreLibrary.Utils;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;

namespace CoreLibrary.Sychronization.Task
{
    public class DownloadSurveyPackageTask : BaseProjectSyncTask
    {
        private enum FailType
        {
            None,
            Save,
            Extraction
        }

        /// <summary>
        /// One data manager shared by ProcessSync and both event handlers for every status update.
        /// </summary>
        private readonly MobileSurveyDataManager _surveyDataManager;

        /// <summary>
        /// Version passed to the provider. The version stored after extraction comes from the
        /// provider's result instead.
        /// </summary>
        public int Version { get; set; }

        public DownloadSurveyPackageTask()
        {
            TaskErrored += OnTaskErrored;
            TaskCancelled += OnTaskCancelled;

            _surveyDataManager = new MobileSurveyDataManager();
        }

        protected override void Initialize()
        {
            base.Initialize();

            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to download survey package",
                NoContentMessage = "Survey Package has been deleted",
                NotModifiedMessage = "Local Survey Package is up to date"
            };
        }

        /// <summary>
        /// Cancelling only refreshes the list and leaves the stored sync status as it was.
        /// </summary>
        private void OnTaskCancelled(object sender, SyncTaskEventArgs args)
        {
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        /// <summary>
        /// Marks the survey Failed and refreshes the list before raising the deep link error.
        /// </summary>
        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
            _surveyDataManager.UpdateSurveySyncStatus(ServerInfoId, ProjectId, SurveySyncStatus.Failed);
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
            
            RaiseDeepLinkError(args);
        }

        protected override bool CheckProcess()
        {
            return true;
        }

        protected override void ProcessSync()
        {
            DevForceFailureTrigger.Check(DevForceFailure.SurveyPackageError, DevForceFailure.SurveyPackageNetwork);

            // The list view is refreshed right after each status change so the UI shows the new
            // state.
            _surveyDataManager.UpdateSurveySyncStatus(ServerInfoId, ProjectId, SurveySyncStatus.Downloading);
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
            DownloadSurveyPackageProvider.SurveyPackageDownloadResult result =
                new DownloadSurveyPackageProvider().DownloadSurveyPackage(ProjectId, ServerInfoId, Version,
                    ResponseOptions);

            // When the provider says not to continue, the survey is set Ready and reported as
            // already downloaded. Nothing is saved or extracted.
            if (!result.ShouldContinueProcessing)
            {
                _surveyDataManager.UpdateSurveySyncStatus(ServerInfoId, ProjectId, SurveySyncStatus.Ready);
                UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.SurveyPackageAlreadyDownloaded);
                UiSyncUtils.AddPackageUpdateProgress(DeepLinkProgress.SurveyPackageAlreadyDownloaded);
                return;
            }

            // Records the downloaded file name and version before saving and extraction begin.
            _surveyDataManager.UpdateSurveySyncStatusDownloaded(ServerInfoId, ProjectId, result.FileName,
                result.Version);
            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.SurveyPackageDownloaded);
            UiSyncUtils.AddPackageUpdateProgress(DeepLinkProgress.SurveyPackageDownloaded);

            // The deserialized deployment id carries the zip contents and the project id that
            // ExtractPackage needs.
            ProjectDeploymentId projectDeploymentId = SavePackageToSurveyRootFolder(result.FileName);

            _surveyDataManager.UpdateSurveySyncStatus(ServerInfoId, ProjectId, SurveySyncStatus.Extracting);
            ExtractPackage(projectDeploymentId, result.Version);
            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.SurveyPackageExtracted);
            UiSyncUtils.AddPackageUpdateProgress(DeepLinkProgress.SurveyPackageExtracted);

            _surveyDataManager.UpdateSurveySyncStatus(ServerInfoId, ProjectId, SurveySyncStatus.Ready);
            // Project cache clearing is queued only after the survey is set Ready.
            SelfCompMobile.Instance.GetService<MobileCacheManager>().AddClearProjectCache(ServerInfoId, ProjectId);

            EventLogger.SyncInfo("Survey packages successfully downloaded", ResponseOptions.InfoDictionary);
        }

        /// <summary>
        /// The survey version is updated only after the unzip succeeds. A failure in either step is
        /// wrapped as a sync exception.
        /// </summary>
        private void ExtractPackage(ProjectDeploymentId serverProjectDeploymentId, int surveyVersion)
        {
            try
            {
                UnZipSurvey(serverProjectDeploymentId);
                _surveyDataManager.UpdateSurveyVersion(ServerInfoId, ProjectId, surveyVersion);
            }

            catch (Exception e)
            {
                throw new SelfCompMobileSyncException("Failed to extract downloaded zip file", e);
            }
        }

        /// <summary>
        /// Deserializes the downloaded file, writes its zip contents to the surveys root, then
        /// deletes the downloaded file. If deserializing or saving throws, the downloaded file is
        /// not deleted and the error is wrapped.
        /// </summary>
        private ProjectDeploymentId SavePackageToSurveyRootFolder(string fileName)
        {
            ProjectDeploymentId projectDeploymentId = null;
            try
            {
                projectDeploymentId =
                    SelfCompMobile.Instance.GetService<IFileManager>().DeserializeFile<ProjectDeploymentId>(fileName);
                SaveZipPackage(projectDeploymentId);
                SelfCompMobile.Instance.GetService<IFileManager>().DeleteFile(fileName);
            }
            catch (Exception e)
            {
                throw new SelfCompMobileSyncException("Failed to save downloaded zip file", e);
            }

            return projectDeploymentId;
        }

        /// <summary>
        /// The zip name is derived from the deployment id. UnZipSurvey rebuilds the same path, so
        /// both must use ProjectDeploymentIdUtils.
        /// </summary>
        private void SaveZipPackage(ProjectDeploymentId projectDeploymentId)
        {
            string destinationFullPath = Path.Combine(
                MultiServerManager.Instance.GetPathProvider(ServerInfoId).SurveysRoot,
                ProjectDeploymentIdUtils.GetProjectDeploymentIdFilename(projectDeploymentId));
            SelfCompMobile.Instance.GetService<IFileManager>()
                .WriteFile(destinationFullPath, projectDeploymentId.FileContents);
        }

        /// <summary>
        /// Extracts into the project folder given by the path provider. The zip is then deleted, so
        /// after success no zip remains in the surveys root.
        /// </summary>
        private void UnZipSurvey(ProjectDeploymentId projectDeploymentId)
        {
            var pathProvider = MultiServerManager.Instance.GetPathProvider(ServerInfoId);
            string sourceFullFileName = Path.Combine(pathProvider.SurveysRoot, ProjectDeploymentIdUtils.GetProjectDeploymentIdFilename(projectDeploymentId));
            var destinationFolder = pathProvider.GetProjectPath(projectDeploymentId.ProjectId);

            SelfCompMobile.Instance.GetService<IFileManager>().UnZipFile(sourceFullFileName, destinationFolder);
            SelfCompMobile.Instance.GetService<IFileManager>().DeleteFile(sourceFullFileName);
        }
    }
}
