/*
 * Downloads one respondent by its server id and stores it locally for a deep link. ProcessSync
 * requests the respondent and, in the success callback, either stops with a RespondentIsCompleted
 * deep-link error when the server marks the respondent complete, or saves it. After saving, it
 * attaches the respondent to a live survey entry for the same server and project, or creates a new
 * entry, and updates that entry's survey description. An empty payload throws, an unauthorized
 * status raises RespondentIsNotAvailable, and every task error is both logged and raised as a
 * deep-link error. GetLocalRespondentId is meaningful only after a save.
 */
using System;
using System.Linq;
using System.Net;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using Lormenia.Capi.Mobile.Common.Payloads;
using Tortebex.Framework.DataService.RDataAccess;

namespace CoreLibrary.Sychronization.Task
{
    internal class DownloadRespondentTask : BaseProjectSyncTask
    {
        /// <summary>
        /// Set from the return value of SaveRespondent. It stays 0 on a new instance when the
        /// respondent was complete or was never saved.
        /// </summary>
        private int _localRespondentId;
        public override DeepLinkStage DeepLinkStage { get { return DeepLinkStage.Respondent; } }
        /// <summary>
        /// Used both to look up the self-complete token and as the id of the respondent requested
        /// in ProcessSync.
        /// </summary>
        public int ServerRespondentId { get; set; }

        public DownloadRespondentTask()
        {
            TaskErrored += OnTaskErrored;
            TaskSkipped += OnTaskSkipped;
        }
        protected override void Initialize()
        {
            base.Initialize();
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                UnauthorizedMessage = "Respondent does not exist",
                ErrorMessage = "Failed to download respondent"
            };
        }
        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
            RaiseDeepLinkError(args);
        }

        private void OnTaskSkipped(object sender, SyncTaskEventArgs args)
        {

        }

        protected override void ProcessSync()
        {
            DevForceFailureTrigger.Check(DevForceFailure.DownloadRespondentError, DevForceFailure.DownloadRespondentNetwork);
            using (var request = HttpRequestFactory.GetRespondent(GetSelfCompleteTokenFromServerRespondentId(ServerRespondentId), GetServerHost(), ProjectId, ServerRespondentId))
            {
                // The second callback receives the status code. Only Unauthorized gets its own
                // deep-link error there.
                request.ProcessResponse<SelfCompletionRespondent>(ResponseOptions, (response, respondentsPayload) =>
                {
                    if (respondentsPayload != null && respondentsPayload.Respondent != null)
                    {
                        var dataManager = new AppRespondentDataManager(MultiServerManager.Instance.GetPathProvider(ServerInfoId));
                        // A completed respondent is not saved, and no entry is created or changed.
                        // The deep link fails with RespondentIsCompleted instead.
                        if (respondentsPayload.Respondent.ResponseControlData != null && IsResponseCompleted(respondentsPayload.Respondent.ResponseControlData))
                        {
                            EventLogger.SyncInfo("Respondents is Completed. Skip saving.", ResponseOptions.InfoDictionary);
                            RaiseDeepLinkError(DeepLinkFailType.RespondentIsCompleted);
                            return;
                        }

                        _localRespondentId = dataManager.SaveRespondent(ServerInfoId, ProjectId, respondentsPayload.Respondent, respondentsPayload.ColumnDefinitions);

                        var mobileSurveyEntryDataManager = new MobileSurveyEntryDataManager();

                        // Only the first live entry matching this server and project is
                        // considered.
                        var anonymousEntry = mobileSurveyEntryDataManager.GetLiveEntries().FirstOrDefault(e => e.ServerInfoId == ServerInfoId && e.ProjectId.Equals(ProjectId));

                        // An existing entry with no root respondent yet takes the downloaded
                        // respondent. Otherwise, including when no entry matches, a new entry is
                        // created for it.
                        if (anonymousEntry != null && !anonymousEntry.HasRootRespondent())
                        {
                            mobileSurveyEntryDataManager.ApplyServerRespondent(anonymousEntry.Id, _localRespondentId, respondentsPayload.Respondent);
                        }
                        else
                        {
                            mobileSurveyEntryDataManager.Create(ServerInfoId, ProjectId, _localRespondentId, respondentsPayload.Respondent);
                        }

                        var surveyDescription = dataManager.GetRespondentSurveyDescription(ServerInfoId, ProjectId, respondentsPayload.ColumnDefinitions, respondentsPayload.Respondent, _localRespondentId);
                        // A null or empty description leaves the entry's description unchanged.
                        if (!string.IsNullOrEmpty(surveyDescription))
                        {
                            mobileSurveyEntryDataManager.UpdateSurveyDescription(ServerInfoId, ProjectId, _localRespondentId, surveyDescription);
                        }

                        EventLogger.SyncInfo("Respondents successfully synced.", ResponseOptions.InfoDictionary);
                    }
                    else
                    {
                        // A null payload, or a payload with no Respondent, is treated as a failed
                        // download.
                        throw new SelfCompMobileSyncException("Failed to download respondent");
                    }
                }, statusCode =>
                {
                    if (statusCode == HttpStatusCode.Unauthorized)
                    {
                        RaiseDeepLinkError(DeepLinkFailType.RespondentIsNotAvailable);
                    }
                });
            }
        }

        public int GetLocalRespondentId()
        {
            return _localRespondentId;
        }

        private bool IsResponseCompleted(System.Collections.Generic.Dictionary<string, string> responseControl)
        {
            // Requires the status key to be present and its value to equal "complete" by ordinal
            // comparison. So "Complete", or a missing key, counts as not completed.
            return responseControl.ContainsKey(ColumnDefinitions.response_control.status.Name) && responseControl[ColumnDefinitions.response_control.status.Name].Equals("complete");
        }
    }
}
