/*
 * Drives the survey list screen. It builds SurveyEntry items from live survey entries, adds a
 * notification when respondents still need uploading, and queues sync tasks to download surveys.
 * Hub messages become events for the view, except FullSyncRequired, which becomes a queued full
 * sync. InitializePresenter runs clean-up first and then loads both lists, so the lists never show
 * entries that clean-up removed. RemoveSurveyIfEligible either invokes one of three callbacks when
 * a survey must stay, or deletes it and broadcasts a list refresh.
 */
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.Presenters.Domain;
using CoreLibrary.App.Presenters.Model;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.DeepLink;
using CoreLibrary.Sychronization.Task;
using SelfCompApp.Core;
using System;
using System.Collections.Generic;

namespace CoreLibrary.App.Presenters
{
    public class SurveyListPresenter : BasePresenter
    {
        /// <summary>
        /// Live entries that have reached their completion limit are deleted by clean-up once they
        /// are more than this many days old.
        /// </summary>
        private const int SurveysToCleanUpDays = 3;
        /// <summary>
        /// Grid column counts by screen size and orientation, read by GetNumberOfGridColumns.
        /// </summary>
        private const int GridColumnsForPortraitPhone = 1;
        private const int GridColumnsForLandscapePhone = 1;
        private const int GridColumnsForPortraitTablet7 = 1;
        private const int GridColumnsForLandscapeTablet7 = 2;
        private const int GridColumnsForPortraitTablet10 = 2;
        private const int GridColumnsForLandscapeTablet10 = 3;

        private AppPrefDataManager _appPrefDataManager;
        private MobileSurveyDataManager _mobileSurveyDataManager;
        private MobileSurveyEntryDataManager _mobileSurveyEntryDataManager;
        private UploadIncompleteRespondentDataManager _uploadIncompleteDataManager;

        /// <summary>
        /// Lists returned by the getters. The Populate methods clear and refill the same instances,
        /// so a list reference the view already holds sees the new contents.
        /// </summary>
        private List<SurveyEntry> _surveyEntryList;
        private List<AppNotification> _appNotificationList;

        /// <summary>
        /// Raised from ProcessMessage with an empty SurveyListEventArgs, so handlers must read
        /// state back from the presenter.
        /// </summary>
        public event EventHandler<SurveyListEventArgs> SurveyListUpdated;
        public event EventHandler<SurveyListEventArgs> AppNotificationListUpdated;
        public event EventHandler<SurveyListEventArgs> RespondentUploadFailed;
        public event EventHandler<SurveyListEventArgs> DeepLinkSyncFailed;
        public event EventHandler<SurveyListEventArgs> SurveyContentFilesUpdated;
        public event EventHandler<SurveyListEventArgs> SurveyFullSyncFinished;
        public class SurveyListEventArgs : EventArgs
        {
        }

        public class PackageUpdateAddProgressArgs : EventArgs
        {
            public int AdditionalProgress { get; set; }
        }

        public SurveyListPresenter()
        {
            _mobileSurveyDataManager = new MobileSurveyDataManager();
            _mobileSurveyEntryDataManager = new MobileSurveyEntryDataManager();
            _uploadIncompleteDataManager = new UploadIncompleteRespondentDataManager();
            _surveyEntryList = new List<SurveyEntry>();
            _appNotificationList = new List<AppNotification>();
            _appPrefDataManager = new AppPrefDataManager();
        }

        public override void InitializePresenter()
        {
            CleanupSurveys();
            PopulateSurveyEntryList();
            PopulateAppNotificationList();
        }

        public override void ProcessMessage(Message param)
        {
            switch(param.MessageType)
            {
                // Deep link start and finish only refresh the list; message types not listed here
                // fall through and are ignored.
                case MessageType.UpdateSurveyListView:
                case MessageType.DeepLinkSyncStarted:
                case MessageType.DeepLinkSyncFinished:
                    SurveyListUpdated?.Invoke(this, new SurveyListEventArgs());
                    break;
                case MessageType.UpdateAppNotificationView:
                    AppNotificationListUpdated?.Invoke(this, new SurveyListEventArgs());
                    break;
                case MessageType.RespondentUploadFailed:
                    RespondentUploadFailed?.Invoke(this, new SurveyListEventArgs());
                    break;
                case MessageType.FullSyncRequired:
                    // Queues a full sync task and raises no event.
                    SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(new FullSyncTask());
                    break;
                case MessageType.DeepLinkSyncFailed:
                    // The fail state is recorded even with no listener, so the list shows it when
                    // it next opens.
                    DeepLinkSyncUtils.SetDeepLinkFail(param.Get<DeepLinkStage>(MessageParamKey.DeepLinkStage), param.Get<DeepLinkFailType>(MessageParamKey.DeepLinkFailType));
                    if (DeepLinkSyncFailed != null)
                    {
                        DeepLinkSyncFailed.Invoke(this, new SurveyListEventArgs());
                    }
                    break;
                case MessageType.UpdateSurveyContentFiles:
                    SurveyContentFilesUpdated?.Invoke(this, new SurveyListEventArgs());
                    break;
                case MessageType.FullSyncFinished:
                    SurveyFullSyncFinished?.Invoke(this, new SurveyListEventArgs());
                    break;
            }
        }

        /// <summary>
        /// Builds a new list of the nine types on each call, matching the cases ProcessMessage
        /// handles.
        /// </summary>
        public override List<MessageType> ReceiveTypes
        {
            get
            {
                var result = new List<MessageType>();
                result.Add(MessageType.UpdateSurveyListView);
                result.Add(MessageType.UpdateAppNotificationView);
                result.Add(MessageType.FullSyncRequired);
                result.Add(MessageType.RespondentUploadFailed);
                result.Add(MessageType.DeepLinkSyncFailed);
                result.Add(MessageType.UpdateSurveyContentFiles);
                result.Add(MessageType.FullSyncFinished);
                result.Add(MessageType.DeepLinkSyncStarted);
                result.Add(MessageType.DeepLinkSyncFinished);
                return result;
            }
        }

        public List<SurveyEntry> GetSurveyEntryList()
        {
            return _surveyEntryList;
        }

        /// <summary>
        /// Looks up the survey for each live entry by server and project id. Entries whose survey
        /// disallows pause and resume have their current respondent processed before display.
        /// Closed or fully completed entries have their alarm notifications cleared but are still
        /// listed.
        /// </summary>
        public void PopulateSurveyEntryList()
        {
            this._surveyEntryList.Clear();

            var surveyEntries = _mobileSurveyEntryDataManager.GetLiveEntries();
            foreach (var entry in surveyEntries)
            {
                var survey = _mobileSurveyDataManager.GetSurvey(entry.ServerInfoId, entry.ProjectId);
                var surveyEntry = new SurveyEntry(survey, entry);

                if (surveyEntry.DisallowPauseAndResume)
                {
                    var currentRespHandler = new CurrentRespondentHandler(entry);
                    currentRespHandler.ProcessCurrentRespondent(true);
                }

                if (surveyEntry.IsClosed || entry.IsMaxCompletionReached(survey))
                {
                    SelfCompMobile.Instance.GetService<ISurveyAlarmManager>().ClearSurveyAlarmNotificationBySurveyEntryId(surveyEntry.Id);
                }

                this._surveyEntryList.Add(surveyEntry);
            }
        }

        public List<AppNotification> GetAppNotificationList()
        {
            return _appNotificationList;
        }

        /// <summary>
        /// At most one notification is added, however many respondents are waiting.
        /// </summary>
        public void PopulateAppNotificationList()
        {
            this._appNotificationList.Clear();

            bool hasNotification = CheckRespondentFailedToUploadOnce();

            if (hasNotification)
            {
                this._appNotificationList.Add(new AppNotification(AppNotificationType.RespondentAvailableToUpload, AppNotificationAction.None));
            }
        }

        /// <summary>
        /// Returns true at the first hit. Every live entry is checked for completed respondents
        /// whose upload failed. Only when the device is offline are surveys also checked for
        /// respondents available to upload, each through its own server's path provider.
        /// </summary>
        private bool CheckRespondentFailedToUploadOnce()
        {
            var dm = new UploadFailedRespondentDataManager();
            var surveyEntryList = _mobileSurveyEntryDataManager.GetLiveEntries();

            foreach (var surveyEntry in surveyEntryList)
            {
                if (dm.CheckFailedRespondentExist(surveyEntry.ServerInfoId, surveyEntry.ProjectId, surveyEntry.GetCompletedRespondentIdList()))
                {
                    return true;
                }
            }

            if (!SelfCompMobile.Instance.GetService<IDeviceManager>().ConnectionStatus.IsOnline)
            {
                var dmUploadIncompleteRespondent = new UploadIncompleteRespondentDataManager();

                var surveys = _mobileSurveyDataManager.GetSurveys();
                foreach (var survey in surveys)
                {
                    var appRespondentDataManager = new AppRespondentDataManager(MultiServerManager.Instance.GetPathProvider(survey.ServerInfoId));
                    if (appRespondentDataManager.IsRespondentAvailableToUpload(survey.ProjectId, dmUploadIncompleteRespondent.GetIncompleteRespondentIds(survey.ServerInfoId, survey.ProjectId)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// There are three outcomes. Nothing happens while a sync for the project is running. A
        /// deep link sync is queued when one is required and not yet started. Otherwise a project
        /// sync task that reports nested errors is queued. A required deep link sync that has
        /// already started also does nothing.
        /// </summary>
        public void DownloadSurvey(int serverInfoId, string projectId)
        {
            // skip adding project sync task when there might be background syncing in progress, to avoid conflict and crash
            if (SyncStatusManager.Instance.GetSyncingStatus(serverInfoId, projectId))
            {
                return;
            }

            if (_mobileSurveyEntryDataManager.IsDeepLinkSyncRequired(serverInfoId, projectId))
            {
                if (!DeepLinkSyncUtils.IsDeepLinkStarted(serverInfoId, projectId))
                {
                    //Sync for DeepLink, initialize DeepLinkFailKey
                    DeepLinkSurveyInviteUtils.QueueDeepLinkSyncTask(serverInfoId, projectId);
                }
           }
            else //Normal sync
            {
                var profileSyncTask = new ProjectSyncTask
                {
                    ServerInfoId = serverInfoId,
                    ProjectId = projectId,
                    SendNotificationOnNestedError = true
                };
                SelfCompMobile.Instance.GetService<ISyncTaskService>().AddSyncTask(profileSyncTask);
            }
        }

        /// <summary>
        /// Removes entries that have a finite completion limit, have reached it, and were created
        /// more than SurveysToCleanUpDays ago. For example, at noon on day 10 an entry created at
        /// 11:00 on day 7 qualifies, but one created at 13:00 on day 7 does not. No callbacks are
        /// passed, so entries that must stay are skipped silently.
        /// </summary>
        private void CleanupSurveys()
        {
            var surveyEntries = _mobileSurveyEntryDataManager.GetLiveEntries();

            foreach (var entry in surveyEntries)
            {
                var survey = _mobileSurveyDataManager.GetSurvey(entry.ServerInfoId, entry.ProjectId);

                if (!entry.IsUnlimitedCompletion(survey) && entry.IsMaxCompletionReached(survey) && entry.Created < DateTime.Now.AddDays(-SurveysToCleanUpDays))
                {
                    RemoveSurveyIfEligible(entry.Id);
                }
            }
        }

        /// <summary>
        /// Checks run in this order and the first match wins. A completed or upload-incomplete
        /// respondent that is neither fully uploaded nor unassigned calls completedSurveyCallback.
        /// A respondent in progress calls inProgressSurveyCallback. A completion limit not yet
        /// reached calls multiCompleteSurveyCallback. Only when all three checks pass is the survey
        /// removed; a null callback leaves the survey in place with no action.
        /// </summary>
        public void RemoveSurveyIfEligible(int surveyEntryId, Action inProgressSurveyCallback = null, Action completedSurveyCallback = null,
            Action multiCompleteSurveyCallback = null)
        {
            MobileSurveyEntry mobileSurveyEntry = _mobileSurveyEntryDataManager.GetSurveyEntry(surveyEntryId);

            bool checkRespondentUploadStatus = false;
            // Respondents are read through the path provider of the entry's own server.
            var appRespondentDataManager = new AppRespondentDataManager(MultiServerManager.Instance.GetPathProvider(mobileSurveyEntry.ServerInfoId));

            List<int> completedRespondentIds = mobileSurveyEntry.GetCompletedRespondentIdList();
            // Upload-incomplete respondents are checked too, so a partly uploaded respondent also
            // keeps the survey.
            completedRespondentIds.AddRange(_uploadIncompleteDataManager.GetIncompleteRespondentIds(mobileSurveyEntry.ServerInfoId, mobileSurveyEntry.ProjectId, mobileSurveyEntry.Id));

            foreach (int respId in completedRespondentIds)
            {
                if (!appRespondentDataManager.IsFullyUploadedOrUnassigned(mobileSurveyEntry.ProjectId, respId))
                {
                    checkRespondentUploadStatus = true;
                    break;
                }
            }

            if (checkRespondentUploadStatus)
            {
                completedSurveyCallback?.Invoke();
            }
            else if (mobileSurveyEntry.IsRespondentInProgress())
            {
                inProgressSurveyCallback?.Invoke();
            }
            else if (!mobileSurveyEntry.IsMaxCompletionReached(_mobileSurveyDataManager.GetSurvey(mobileSurveyEntry.ServerInfoId, mobileSurveyEntry.ProjectId)))
            {
                multiCompleteSurveyCallback?.Invoke();
            }
            else
            {
                RemoveSurvey(surveyEntryId);
            }
        }

        /// <summary>
        /// Deletes without any eligibility check, clears the entry's alarm notifications and sends
        /// UpdateSurveyListView, which ProcessMessage turns into SurveyListUpdated for a registered
        /// presenter.
        /// </summary>
        public void RemoveSurvey(int surveyEntryId)
        {
            _mobileSurveyEntryDataManager.Remove(surveyEntryId);
            SelfCompMobile.Instance.GetService<ISurveyAlarmManager>().ClearSurveyAlarmNotificationBySurveyEntryId(surveyEntryId);
            MessageHub.Open.Send(MessageFactory.CreateUpdateSurveyListView());
        }

        /// <summary>
        /// A 10-inch tablet in landscape gives 3 columns and a 7-inch tablet in portrait gives 1;
        /// an unrecognized size falls back to the portrait phone value.
        /// </summary>
        public int GetNumberOfGridColumns()
        {
            var screenManager = SelfCompMobile.Instance.GetService<IScreenManager>();
            switch (screenManager.Size)
            {
                case ScreenSize.Phone:
                    return screenManager.Orientation == ScreenOrientation.Portrait ? GridColumnsForPortraitPhone : GridColumnsForLandscapePhone;
                case ScreenSize.Tablet7:
                    return screenManager.Orientation == ScreenOrientation.Portrait ? GridColumnsForPortraitTablet7 : GridColumnsForLandscapeTablet7;
                case ScreenSize.Tablet10:
                    return screenManager.Orientation == ScreenOrientation.Portrait ? GridColumnsForPortraitTablet10 : GridColumnsForLandscapeTablet10;
                default:
                    return GridColumnsForPortraitPhone;
            }
        }

        /// <summary>
        /// Reads the stored deep link result, passing false as the default for success and 0 for
        /// stage and type. On failure the prefs are reset before displayDialog runs, so each
        /// recorded failure is shown once. A stored value that does not parse makes bool.Parse or
        /// int.Parse throw FormatException.
        /// </summary>
        public void ProcessDeepLinkFailure(Action<DeepLinkStage, DeepLinkFailType> displayDialog)
        {
            var success = bool.Parse(_appPrefDataManager.GetPref("appprefkeys_deeplinksuccess", false).Value);
            if (!success)
            {
                var stage = (DeepLinkStage)int.Parse(_appPrefDataManager.GetPref("appprefkeys_deeplinkfailstage", 0).Value);
                var type = (DeepLinkFailType)int.Parse(_appPrefDataManager.GetPref("appprefkeys_deeplinkfailtype", 0).Value);

                DeepLinkSyncUtils.ResetDeepLinkPrefs();
                displayDialog?.Invoke(stage, type);
            }
        }
    }
}
