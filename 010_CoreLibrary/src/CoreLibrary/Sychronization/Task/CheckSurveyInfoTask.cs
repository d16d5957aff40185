/*
 * Refreshes stored survey info for each live survey that needs no deep link sync. It requests the
 * info from that survey's server using the project's self-complete token, then hands the reply to
 * the survey data manager. The constructor wires the base task's error, end and cancel events to
 * one handler each. All three handlers send the same survey list view update, so the list is
 * refreshed however the run finishes. The error handler also logs the failure with the info
 * dictionary from ResponseOptions, which Initialize sets.
 */
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Http;
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using Newtonsoft.Json;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;

namespace CoreLibrary.Sychronization.Task
{
    public class CheckSurveyInfoTask : BaseSyncTask
    {
        public CheckSurveyInfoTask()
        {
            TaskErrored += OnTaskErrored;
            TaskEnded += OnTaskEnded;
            TaskCancelled += OnTaskCancelled;
        }

        protected override void Initialize()
        {
            ResponseOptions = new HttpResponseOptions()
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to check survey info",
                SuccessMessage = "Survey info check successfully synced"
            };
        }
        
        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
            NotifyCheckSurveyInfoCompleted();
        }

        private void OnTaskEnded(object sender, SyncTaskEventArgs args)
        {
            NotifyCheckSurveyInfoCompleted();
        }

        private void OnTaskCancelled(object sender, SyncTaskEventArgs args)
        {
            NotifyCheckSurveyInfoCompleted();
        }

        protected override void ProcessSync()
        {
            var dm = new MobileSurveyDataManager();
            var livesurveys = dm.GetLiveSurveys();
            foreach(MobileSurvey survey in livesurveys)
            {
                var shouldSync = new MobileSurveyEntryDataManager().IsDeepLinkSyncRequired(
                    survey.ServerInfoId,
                    survey.ProjectId);
                // Surveys that still need a deep link sync are skipped, so only surveys whose deep
                // link state is settled get their info refreshed.
                if (shouldSync == false)
                {
                    // Both lookups throw SelfCompMobileSyncException when the token or the server
                    // record is missing (see SyncTaskUtils). Nothing here catches it, so one bad
                    // survey stops the loop for all the surveys after it.
                    var token = SyncTaskUtils.GetProjectSelfCompleteToken(survey.ServerInfoId, survey.ProjectId);
                    var serverHost = SyncTaskUtils.GetServerHost(survey.ServerInfoId);
                    using (var request = HttpRequestFactory.GetSurveyInfo(token, serverHost))
                    {
                        request.ProcessResponse<SelfCompletionSurveyInfo>(ResponseOptions,
                            (response, surveyInfo) =>
                            {
                                // The handler captures the same dm and the current survey, so the
                                // reply is stored against that survey's own ServerInfoId.
                                dm.SyncSurveyInfo(surveyInfo, survey.ServerInfoId);
                            }
                        );
                    }
                }
            }
        }

        private void NotifyCheckSurveyInfoCompleted()
        {
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }
    }
}
