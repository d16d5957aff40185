/*
 * Handles a survey invite received through a deep link. It makes sure the project database exists,
 * adds a survey entry with a placeholder survey marked as downloading, and queues a sync task for
 * that project. An invite for a project already in the live list for that server stops after the
 * database step.
 */
namespace SelfCompApp.Core
{
    using System;
    using System.Linq;
    using CoreLibrary.App;
    using CoreLibrary.App.Logging;
    using CoreLibrary.Data;
    using CoreLibrary.Data.Model;
    using CoreLibrary.Sychronization;
    using CoreLibrary.Sychronization.DeepLink;
    using CoreLibrary.Sychronization.Task;

    using Lormenia.Capi.Mobile.Common.Payloads;

    public static class DeepLinkSurveyInviteUtils
    {
        private const string SurveyPlaceholderName = "New Survey is now Available";

        public static void StartDeepLinkForSurveyInvite(int serverInfoId, String projectId)
        {
            
            // A null or empty project id is logged and ignored, and nothing is created.
            if (string.IsNullOrEmpty(projectId))
            {
                EventLogger.AppError("Error parsing custom data for survey invite " + projectId);
                return;
            }
            EventLogger.AppInfo("Survey invite for project " + projectId);

            new AppDatabaseManager(MultiServerManager.Instance.GetPathProvider(serverInfoId)).CreateProjectDatabase(projectId);
            MobileSurveyEntryDataManager surveyEntryDataManager = new MobileSurveyEntryDataManager();
            // Duplicates are detected by server id and project id together, so the same project on
            // another server still gets its own entry.
            if (surveyEntryDataManager.GetLiveEntries()
                .FirstOrDefault(entry => entry.ServerInfoId == serverInfoId && entry.ProjectId.Equals(projectId)) != null)
            {
                EventLogger.AppInfo("Survey " + projectId + " is already in the survey list");
                return;
            }

            surveyEntryDataManager.Create(serverInfoId, projectId, -1, null);
            surveyEntryDataManager.SetDeepLinkSyncIsRequired(serverInfoId, projectId, -1, true);
            
            // Trick to insert placeholder
            MobileSurveyDataManager surveyDataManager = new MobileSurveyDataManager();
            // This minimal info gives the new entry a visible name, with an empty description and
            // folder, before any real survey data exists.
            SelfCompletionSurveyInfo surveyInfo = new SelfCompletionSurveyInfo
            {
                ProjectCode = projectId,
                SurveyName = SurveyPlaceholderName,
                SurveyDescription = String.Empty,
                FileLibraryCrypticFolder = String.Empty
            };
            surveyDataManager.SyncSurveyInfo(surveyInfo, serverInfoId);
            surveyDataManager.UpdateSurveySyncStatus(serverInfoId, projectId, SurveySyncStatus.Downloading);

            QueueDeepLinkSyncTask(serverInfoId, projectId);
        }

        /// <summary>
        /// The server info for the id must exist, because its ServerHost is read directly. The task
        /// starts with an empty token, and the link is marked as started only after the task is
        /// queued.
        /// </summary>
        public static void QueueDeepLinkSyncTask(Int32 serverInfoId, string projectId)
        {
            EventLogger.AppInfo("Start a deep link sync for survey " + projectId);
            SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new DeepLinkingSyncTask()
            {
                ServerHost = new ServerInfoDataManager().GetServerInfo(serverInfoId).ServerHost,
                ProjectId = projectId,
                SelfCompleteToken = string.Empty
            });
            DeepLinkSyncUtils.SetDeepLinkStarted(serverInfoId, projectId);
        }
    }
}
