/*
 * Uploads each pending respondent of one project to the server. For each one, its images and media
 * are sent first, then its respondent columns, response controls, responses and interview history
 * in a single save request. The respondent, response-set, image and media managers are built in
 * Initialize from the server's path provider and reused for all respondents. A respondent whose
 * upload throws is logged and added to the failed-respondent store, unless the server reported the
 * survey as gone, and the loop moves on. Each request's token comes from stored deep-link tokens:
 * project-wide for the default survey and per respondent otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Payloads;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using CoreLibrary.Sychronization.Task.Domain;
using Newtonsoft.Json;

namespace CoreLibrary.Sychronization.Task
{
    public class UploadRespondentsTask : BaseProjectSyncTask
    {
        private AppRespondentDataManager _respondentDataManager;
        private AppResponseSetDataManager _responseSetDataManager;
        private ImageUploadDataManager _imageUploadDataManager;
        private MediaUploadDataManager _mediaUploadDataManager;

        public UploadRespondentsTask()
        {
            TaskErrored += OnTaskErrored;
        }

        protected override void Initialize()
        {
            base.Initialize();

            var pathProvider = MultiServerManager.Instance.GetPathProvider(ServerInfoId);
            _respondentDataManager = new AppRespondentDataManager(pathProvider);
            _responseSetDataManager = new AppResponseSetDataManager(pathProvider);

            _imageUploadDataManager = new ImageUploadDataManager(pathProvider);
            _mediaUploadDataManager = new MediaUploadDataManager(pathProvider);

            // These messages go with every request through ResponseOptions; the same
            // InfoDictionary instance later receives each respondent's Rowguid.
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                ErrorMessage = "Failed to upload respondents",
                UnauthorizedMessage = "Failed to upload respondents. Respondent does not exist"
            };
        }

        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
        }

        protected override bool CheckProcess()
        {
            // A pending mandatory update for this server stops uploads before any respondent is
            // read.
            if (UpdateManager.IsMandatoryAppUpdateRequired(ServerInfoId))
                return false;
            
            return true;
        }

        protected override void ProcessSync()
        {
            DevForceFailureTrigger.Check(DevForceFailure.UploadRespondentNetwork);
            var incompleteRespondentDataManager = new UploadIncompleteRespondentDataManager();
            // The incomplete-respondent ids for this server and project are passed to the pending
            // query together with the project id.
            var pendingRespondents = _respondentDataManager.GetPendingUploadRespondents(
                ProjectId,
                incompleteRespondentDataManager.GetIncompleteRespondentIds(ServerInfoId, ProjectId)
            );

            foreach (var respondent in pendingRespondents)
            {
                // Declared per respondent so the catch below can tell whether the server reported
                // the survey as gone before the failure.
                bool surveyClosed = false;

                try
                {
                    // Overwritten on each pass, so logs from the upload calls carry the current
                    // respondent's Rowguid.
                    ResponseOptions.InfoDictionary["Rowguid"] = respondent.Rowguid;

                    // Images and media go before the respondent data; if either throws, this
                    // respondent's data is not sent.
                    UploadImages(respondent.RespondentId);
                    UploadMedia(respondent.RespondentId);

                    UploadRespondent(respondent, out surveyClosed);
                }
                catch (System.Exception e)
                {
                    EventLogger.SyncError("Respondents upload error", ResponseOptions.InfoDictionary, e);

                    // A respondent whose survey no longer exists has already been set unassigned,
                    // so it is not queued as a failed upload; every other failure is recorded.
                    if (!surveyClosed)
                    {
                        new UploadFailedRespondentDataManager().AddFailedRespondent(ServerInfoId, ProjectId,
                            respondent.RespondentId);
                    }

                    // Asks the app notification view to refresh after each failure.
                    MessageHub.Open.Send(MessageFactory.CreateUpdateAppNotificationView());
                }
            }
        }

        private void UploadImages(int localRespondentId)
        {
            var uploadImagesProvider = new UploadImagesProvider();

            uploadImagesProvider.UploadImage(
                _imageUploadDataManager,
                GetProjectToken(localRespondentId),
                ResponseOptions.InfoDictionary,
                ServerInfoId,
                ProjectId,
                localRespondentId
            );
        }

        private void UploadMedia(int localRespondentId)
        {
            var uploadMediaProvider = new UploadMediaProvider();

            uploadMediaProvider.UploadMedia(
                _mediaUploadDataManager,
                GetProjectToken(localRespondentId),
                ResponseOptions.InfoDictionary,
                ServerInfoId,
                ProjectId,
                localRespondentId
            );
        }

        private void UploadRespondent(Lormenia.SurveyEngine.Mobile.Data.Model.Respondent respondent, out bool surveyClosed)
        {
            // A local copy is needed because the lambda below cannot assign an out parameter. The
            // finally block copies it out even when an exception leaves this method, and the
            // caller's catch relies on that.
            bool isSurveyClosed = false;

            int localRespondentId = respondent.RespondentId;

            var data = new MobileUpdateInterviewData();
            data.RespondentId = localRespondentId;
            data.RespondentValues = GetRespondentPayload(respondent);

            int responseId;
            // The response id comes from the first response-control row and is reused to fetch the
            // interview history.
            var responseControlPayload = GetResponseControlPayload(_responseSetDataManager, ProjectId, respondent.RespondentId, out responseId);
            data.ResponseId = responseId;
            data.ResponseControlValues = responseControlPayload;
            data.ResponseValues = GetResponsePayload(_responseSetDataManager, ProjectId, respondent.RespondentId);
            data.InterviewHistory = GetInterviewHistoryPayload(ProjectId, responseId);

            // The server respondent id comes from the same token lookup used for the request
            // token.
            var serverRespondentId = GetDeepLinkToken(localRespondentId).ServerRespondentId;

            DevForceFailureTrigger.Check(DevForceFailure.UploadRespondentError);
            try {
                using (var request = HttpRequestFactory.SaveRespondents(GetProjectToken(localRespondentId), GetServerHost(), ProjectId, serverRespondentId, data)) {
                    request.ProcessResponse<MobileUpdateInterviewDataResult>(ResponseOptions, (response, dataResult) => {
                        switch (dataResult.Result) {
                            case CommonConstants.CapiUpdateInterviewDataResult.Success: {
                                // The checksum returned by the server must equal the one computed
                                // from the sent data. A mismatch or a dev-forced failure throws,
                                // so the respondent is neither marked uploaded nor removed from
                                // the failed store.
                                if (!data.GenerateChecksum().Equals(dataResult.Checksum, System.StringComparison.InvariantCulture) || DevForceFailureTrigger.Check(DevForceFailure.UploadRespondentMobileInvalidChecksum))
                                    throw new SelfCompMobileSyncException("Invalid checksum for respondent data.");

                                _respondentDataManager.SetRespondentUploaded(ProjectId, respondent.RespondentId);
                                EventLogger.SyncInfo("Respondent is uploaded.", ResponseOptions.InfoDictionary);
                                break;
                            }
                            case CommonConstants.CapiUpdateInterviewDataResult.ProjectDoesNotExist: {
                                // Set first in this case, so a later throw still reaches the
                                // caller as a closed survey.
                                isSurveyClosed = true;
                                _respondentDataManager.SetRespondentUnassigned(ProjectId, respondent.RespondentId);
                                MessageHub.Open.Send(MessageFactory.CreateRespondentUploadFailed());
                                EventLogger.SyncInfo("Respondent is failed to upload. Survey is not exist.", ResponseOptions.InfoDictionary);
                                break;
                            }
                            // Any other result code is treated as a failed upload.
                            default: {
                                throw new SelfCompMobileSyncException(
                                        "Respondent is failed to upload. Invalid response from server");
                            }
                        };
                    }); 
                    // Runs for both Success and ProjectDoesNotExist; any other result throws before
                    // reaching here, leaving the failed record in place.
                    MessageHub.Open.Send(MessageFactory.CreateUpdateAppNotificationView());
                    new UploadFailedRespondentDataManager().RemoveFailedRespondent(ServerInfoId, ProjectId, localRespondentId);
                }
            }
            finally {
                // Example: a ProjectDoesNotExist result followed by a throw from
                // RemoveFailedRespondent still returns surveyClosed as true.
                surveyClosed = isSurveyClosed;
            }
        }

        private Dictionary<string, string> GetRespondentPayload(Lormenia.SurveyEngine.Mobile.Data.Model.Respondent respondent)
        {
            // Column names are stored as a JSON list preference. The fallback passed in is an
            // empty list; with it, no columns are mapped and the payload holds only sid and
            // rowguid.
            var columDefs = JsonConvert.DeserializeObject<List<string>>(
                new SurveyPrefDataManager(
                        MultiServerManager.Instance.GetPathProvider(ServerInfoId))
                    .GetPref(ProjectId, "surveyprefkeys_respondentcolumns", JsonConvert.SerializeObject(new List<string>()))
                    .Value);
            var respondentPayload = CreateRespondentColumnValueMap(columDefs, respondent.ColumnValues);
            // sid and rowguid are set after mapping, so they replace any column of the same name.
            respondentPayload["sid"] = respondent.Sid;
            respondentPayload["rowguid"] = respondent.Rowguid;
            // CapiInterviewerId is removed even if it is a configured column.
            if (respondentPayload.ContainsKey("CapiInterviewerId"))
                respondentPayload.Remove("CapiInterviewerId");

            return respondentPayload;
        }

        private Dictionary<string, string> CreateRespondentColumnValueMap(IReadOnlyList<string> columDefs, string columValues)
        {
            Dictionary<string, string> respondentPayload = new Dictionary<string, string>();
            // The values are a JSON list matched to column names by position.
            var mobileColumValues = JsonConvert.DeserializeObject<List<string>>(columValues);
            for (int i = 0; i < columDefs.Count; i++)
            {
                var key = columDefs[i];
                // Example: columns [a, b, c] with values [1, 2] give a=1, b=2, c=""; values past
                // the last column are dropped, and a repeated column name keeps its later value.
                if (i < mobileColumValues.Count)
                {
                    respondentPayload[key] = mobileColumValues[i];
                }
                else
                {
                    respondentPayload[key] = "";
                }
            }
            return respondentPayload;
        }

        private Dictionary<string, string> GetResponseControlPayload(ResponseSetDataManager manager, string projectId, int respondentId, out int responseId)
        {
            var modelResponseControlList = manager.GetResponseControl(projectId, respondentId);
            // Requires at least one response-control row; an empty list throws, which the caller's
            // catch records as a failed upload.
            responseId = modelResponseControlList[0].ResponseId;
            return
                modelResponseControlList.ToDictionary(responseControl => responseControl.Key,
                    responseControl => responseControl.Value);
        }

        private Dictionary<string, string> GetResponsePayload(ResponseSetDataManager manager, string projectId, int respondentId)
        {
            // A repeated response key throws here as well.
            return manager.GetResponse(projectId, respondentId).ToDictionary(response => response.Key,
                response => response.Value);
        }

        private List<InterviewHistoryData> GetInterviewHistoryPayload(string projectId, int responseId)
        {
            var storedPayload = new InterviewHistoryDataManager(MultiServerManager.Instance.GetPathProvider(ServerInfoId)).GetInterviewHistory(projectId, responseId);

            List<InterviewHistoryData> list = new List<InterviewHistoryData>();
            foreach (Lormenia.SurveyEngine.Mobile.Data.Model.InterviewHistory history in storedPayload)
            {
                list.Add(ConvertInterviewHistoryEntry(history));
            }

            return list;
        }

        private InterviewHistoryData ConvertInterviewHistoryEntry(Lormenia.SurveyEngine.Mobile.Data.Model.InterviewHistory history)
        {
            // Copies each field one to one except Direction, which is stored as text and parsed by
            // enum name; a name not in CommonConstants.Direction throws and fails this
            // respondent's upload.
            return new InterviewHistoryData()
            {
                ResponseId = history.ResponseId,
                QuestionId = history.QuestionId,
                LoopContext = history.LoopContext,
                SequenceNumber = history.SequenceNumber,
                Timestamp = history.Timestamp,
                ValidForBackTo = history.ValidForBackTo,
                Direction = (CommonConstants.Direction) System.Enum.Parse(typeof(CommonConstants.Direction),
                    history.Direction),
                CallBlockState = history.CallBlockState
            };
        }

        private string GetProjectToken(int localRespondentId)
        {
            // Called for images, media and the save request, so each call reads the token from
            // storage again.
            return GetDeepLinkToken(localRespondentId).Token;
        }

        private DeepLinkToken GetDeepLinkToken(int localRespondentId)
        {
            var serverHost = new ServerInfoDataManager().GetServerInfo(ServerInfoId).ServerHost;

            // The default survey uses one project-wide token; any other survey needs the token
            // saved for this local respondent.
            if (ProdServerManager.IsDefaultSurvey(serverHost, ProjectId))
            {
                return new DeepLinkTokenDataManager().GetDeepLinkToken(ServerInfoId, ProjectId);
            }
            else
            {
                return new DeepLinkTokenDataManager().GetDeepLinkTokenFromLocalRespondentId(ServerInfoId, ProjectId, localRespondentId);
            }
        }
    }
}
