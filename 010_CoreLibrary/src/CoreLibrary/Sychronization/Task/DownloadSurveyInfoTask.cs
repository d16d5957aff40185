/*
 * Downloads the survey info for a self-complete token from one server and stores it locally, as
 * the SurveyInfo stage of a deep link. Initialize records the server host and builds response
 * options that accept 303 as success. ProcessSync calls the survey-info endpoint. A closed survey
 * sets SurveyIsClosed; otherwise the survey is saved under ServerInfoId, and its project code and
 * respondent id are kept for GetSurveyId and GetRespondentId. Ended, cancelled and errored runs
 * each send an update-survey-list message, and errors are also logged and turned into a deep-link
 * failure.
 */
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.Utils;

namespace CoreLibrary.Sychronization.Task
{
    public class DownloadSurveyInfoTask : BaseSyncTask
    {
        private string _resultSurveyId;
        private int _resultRespondentId;

        public override DeepLinkStage DeepLinkStage
        {
            get { return DeepLinkStage.SurveyInfo; }
        }

        public int ServerInfoId { get; set; }
        public string SelfCompleteToken { get; set; }

        public DownloadSurveyInfoTask()
        {
            // These handlers are attached in the constructor, so they run before any handlers
            // attached later.
            TaskErrored += OnTaskErrored;
            TaskCancelled += OnTaskCancelled;
            TaskEnded += OnTaskEnded;
        }

        protected override void Initialize()
        {
            AddInfo("ServerHost", GetServerHost());

            ResponseOptions = new HttpResponseOptions()
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to download survey info",
                SuccessMessage = "Survey info successfully synced"
            };
        }

        private void OnTaskCancelled(object sender, SyncTaskEventArgs args)
        {
            NotifyDownloadSurveyInfoCompleted();
        }

        private void OnTaskEnded(object sender, SyncTaskEventArgs args)
        {
            NotifyDownloadSurveyInfoCompleted();
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            // Logs with the info dictionary, then maps the exception's status code into the
            // deep-link result, which keeps any earlier failure.
            EventLogger.SyncError(GetInfoDictionary(), args);
            RaiseDeepLinkError(args);

            NotifyDownloadSurveyInfoCompleted();
        }

        protected override void ProcessSync()
        {
            DevForceFailureTrigger.Check(DevForceFailure.SurveyInfoError, DevForceFailure.SurveyInfoNetwork);

            using (IHttpRequest request = HttpRequestFactory.GetSurveyInfo(SelfCompleteToken, GetServerHost()))
            {
                request.ProcessResponse<SelfCompletionSurveyInfo>(ResponseOptions, (response, surveyInfo) =>
                {
                    // A closed survey is recorded as a deep-link failure, but the task still ends
                    // normally. Nothing is saved and the result fields are not updated.
                    if (surveyInfo.IsClosed)
                    {
                        RaiseDeepLinkError(DeepLinkFailType.SurveyIsClosed);
                        return;
                    }

                    MobileSurveyDataManager manager = new MobileSurveyDataManager();
                    manager.SyncSurveyInfo(surveyInfo, ServerInfoId);

                    _resultSurveyId = surveyInfo.ProjectCode;
                    // A missing respondent id becomes -1.
                    _resultRespondentId = surveyInfo.RespondentId ?? -1;
                });
            }
        }

        public string GetSurveyId()
        {
            return _resultSurveyId;
        }

        public int GetRespondentId()
        {
            return _resultRespondentId;
        }

        private string GetServerHost()
        {
            ServerInfoDataManager manager = new ServerInfoDataManager();
            ServerInfo serverInfo = manager.GetServerInfo(ServerInfoId);

            // Initialize calls this, so a missing server record raises TaskErrored before
            // TaskStarted fires.
            if(serverInfo == null)
            {
                throw new SelfCompMobileSyncException("Invalid ServerInfoId. Server name cannot be found.");
            }

            return serverInfo.ServerHost;
        }

        private void NotifyDownloadSurveyInfoCompleted()
        {
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }
    }
}
