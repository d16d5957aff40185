/*
 * Drives one run of the currently opened survey entry. The constructor loads the entry named by
 * the appprefkeys_currentopenedsurveyentryid preference, then its survey and respondent, and picks
 * a page layout from the screen size. An inactivity timeout runs in two stages through
 * TimeoutManager: the primary stage fires a SurveyTimeoutTriggered message that asks for a modal,
 * which starts a shorter secondary stage that fires without one. ProcessMessage turns timeout and
 * alarm messages into the TimeoutTriggered and SurveyAlarmTriggered events. Finishing or timing
 * out hands the respondent to CurrentRespondentHandler, then either keeps the entry open for an
 * automatic restart or clears the preference.
 */
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using Lormenia.SurveyEngine.Platform.Android;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using System;
using System.Collections.Generic;
using System.IO;
using Tortebex.Lormenia;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.API;
using CoreLibrary.App.Presenters.Domain;

namespace CoreLibrary.App.Presenters
{
    public class SurveyViewPresenter : BasePresenter
    {
        /// <summary>
        /// Length of the second timeout stage, passed to TimeoutManager.Restart in the same units
        /// as the survey's TimeoutCount.
        /// </summary>
        public const int SecondarySurveyTimeout = 10;
        private TimeoutManager _timeoutManager;
        /// <summary>
        /// Copied from the survey's TimeoutCount; a value of zero or less turns off every timeout
        /// method guarded by HasTimeout.
        /// </summary>
        private int _surveyTimeout;
        /// <summary>
        /// Set when the secondary stage starts, meaning the modal is up; only RestartTimeout clears
        /// it.
        /// </summary>
        private bool _hasTimeoutModalShown;
        /// <summary>
        /// Set by the first NotifyTimeout that arms the timer and never cleared; until then
        /// ResumeTimeout does nothing beyond enabling the manager.
        /// </summary>
        private bool _hasTimeoutStarted;

        public int CurrentServerInfoId { get; private set;}
        public string CurrentProjectId { get; private set;}
        public int CurrentRespondentId { get; private set;}
        public LormeniaConstants.SurveyExecutionMode ExecutionMode { get; private set;}
        public LormeniaConstants.SurveyPageRenderingMode SurveyPageRenderingMode { get; private set; }
        public int CurrentSurveyEntryId { get; private set; }
        public int LanguageId { get; private set; }
        public bool DisallowPauseAndResume { get; private set; }
        public bool HasTimeout => _surveyTimeout > 0;

        /// <summary>
        /// int.Parse throws unless the preference holds an integer, so an entry must already be
        /// recorded as open, for example by SurveyPresenter.SetupNewCurrentSurveyEntry.
        /// </summary>
        public SurveyViewPresenter()
        {
            _timeoutManager = new TimeoutManager();
            _hasTimeoutModalShown = false;
            _hasTimeoutStarted = false;

            var openedSurveyEntryIdStr = new AppPrefDataManager().GetPref("appprefkeys_currentopenedsurveyentryid").Value;
            CurrentSurveyEntryId = int.Parse(openedSurveyEntryIdStr);

            var mobileSurveyEntryDataManager = new MobileSurveyEntryDataManager();
            var surveyEntry = mobileSurveyEntryDataManager.GetSurveyEntry(CurrentSurveyEntryId);
            this.CurrentServerInfoId = surveyEntry.ServerInfoId;
            this.CurrentProjectId = surveyEntry.ProjectId;
            this.CurrentRespondentId = surveyEntry.CurrentRespondentId;
            
            var surveyDataManager = new MobileSurveyDataManager();
            var survey = surveyDataManager.GetSurvey(CurrentServerInfoId, CurrentProjectId);
            LanguageId = survey.LanguageId;
            DisallowPauseAndResume = survey.DisallowPauseAndResume;
            this._surveyTimeout = survey.TimeoutCount;
            ExecutionMode = LormeniaConstants.SurveyExecutionMode.Capi;

            // A respondent id below 1 means the entry has no respondent in progress. A new
            // multi-completion respondent is then created from the entry's template, given a
            // deep-link token tied to the root respondent, and registered on the entry.
            if (this.CurrentRespondentId < 1)
            {
                Respondent respondent = CreateMultiCompletionRespondent(surveyEntry);
                this.CurrentRespondentId = respondent.RespondentId;
                new DeepLinkTokenDataManager().CreateDeepLinkTokenForMultiCompleteRespondent(CurrentServerInfoId, CurrentProjectId, surveyEntry.RootRespondentId, CurrentRespondentId);

                mobileSurveyEntryDataManager.StartRespondent(CurrentSurveyEntryId, this.CurrentRespondentId);
            }

            var appRespondentDataManager = new AppRespondentDataManager(((MultiServerManager)MultiServerManager.Instance).GetPathProvider(CurrentServerInfoId));
            // Runs for new and resumed respondents alike, resetting the uploaded state of the
            // respondent about to be edited.
            appRespondentDataManager.ResetRespondentUploaded(this.CurrentProjectId, this.CurrentRespondentId);

            SurveyPageRenderingMode = GetSurveyPageRenderingMode();
        }
        
        /// <summary>
        /// Only 10 inch tablets get two columns; every other size renders a single column.
        /// </summary>
        LormeniaConstants.SurveyPageRenderingMode GetSurveyPageRenderingMode()
        {
            return (SelfCompMobile.Instance.GetService<IScreenManager>().Size == ScreenSize.Tablet10)
                        ? LormeniaConstants.SurveyPageRenderingMode.DoubleColumn
                        : LormeniaConstants.SurveyPageRenderingMode.SingleColumn;
        }

        public override List<MessageType> ReceiveTypes => new List<MessageType>()
        {
            MessageType.SurveyTimeoutTriggered,
            MessageType.SurveyAlarmTriggered,
        };

        public override void InitializePresenter() { }
        public override void ProcessMessage(Message param)
        {
            switch (param.MessageType)
            {
                // Trace: the primary stage fires with ShowTimeoutModal true, which arms the
                // secondary stage of SecondarySurveyTimeout. When that stage fires with false, no
                // further stage starts and subscribers receive ShowTimeoutModal false.
                case MessageType.SurveyTimeoutTriggered:
                    bool showTimeoutModal = param.Get<bool>(MessageParamKey.ShowTimeoutModal);
                    if (showTimeoutModal)
                    {
                        // Runs before the event is raised, so the secondary timer is already armed
                        // when subscribers show the modal.
                        StartSecondaryTimeout();
                    }

                    TimeoutTriggered?.Invoke(this, new SurveyTimeoutArgs { ShowTimeoutModal = showTimeoutModal });
                    break;
                case MessageType.SurveyAlarmTriggered:
                    SurveyAlarmTriggered?.Invoke(this, new SurveyAlarmTriggeredArgs
                    {
                        notificationId = param.Get<string>(MessageParamKey.NotificationId)
                    });
                    break;
            }
        }
        
        /// <summary>
        /// Returns the names of the four required engine files that are missing under the server's
        /// SurveysRoot; an empty list means all of them exist.
        /// </summary>
        public List<string> CheckResourceFileExist()
        {
            List<string> res = new List<string>();
            SurveyEnginePathProvider pathProvider = ((MultiServerManager)MultiServerManager.Instance).GetPathProvider(CurrentServerInfoId);
            List<string> resources = new List<string> {
                "languageinfo.bin",
                "mobilelayout.bin",
                "resourcetexts.bin",
                "Tortebex.Lormenia.SurveyEngine.ScriptCode.Languages.js"
            };
            foreach (var item in resources)
            {
                if (!File.Exists(Path.Combine(pathProvider.SurveysRoot, item)))
                {
                    res.Add(item);
                }
            }
            return res;
        }

        /// <summary>
        /// Uses the path provider for CurrentServerInfoId, so that property must be set first; the
        /// constructor assigns it before calling this.
        /// </summary>
        public Respondent CreateMultiCompletionRespondent(MobileSurveyEntry surveyEntry)
        {
            var respondentTemplate = new RespondentTemplateDataManager().GetRespondentTemplate(surveyEntry.RespondentTemplateId);
            var respondentDataManager = new AppRespondentDataManager(((MultiServerManager)MultiServerManager.Instance).GetPathProvider(CurrentServerInfoId));
            return respondentDataManager.CreateMultiCompletionRespondent(surveyEntry.ProjectId, respondentTemplate);
        }

        /// <summary>
        /// Hands the engine's cache manager to the MobileCacheManager service, together with the
        /// current server and project.
        /// </summary>
        public void ProcessSurveyEngineCache(SurveyEngineCacheManager cacheManager)
        {
            var cacheManagerEx = SelfCompMobile.Instance.GetService<MobileCacheManager>();
            cacheManagerEx.ProcessCache(cacheManager, CurrentServerInfoId, CurrentProjectId);
        }

        /// <summary>
        /// Reloads the entry and survey so the completed count includes the respondent just
        /// processed. Example: with AutoRestartOnComplete on, MaxCompletionCount 5 and 4 completed
        /// respondents, this returns true; at 5 completed it returns false.
        /// </summary>
        private bool IsAutoRestartAvailable()
        {
            var surveyEntryManager = new MobileSurveyEntryDataManager();
            var timeoutSurveyEntry = surveyEntryManager.GetSurveyEntry(CurrentSurveyEntryId);

            var surveyManager = new MobileSurveyDataManager();
            var survey = surveyManager.GetSurvey(CurrentServerInfoId, CurrentProjectId);

            return survey.AutoRestartOnComplete && timeoutSurveyEntry.GetCompletedRespondentsCount() < survey.MaxCompletionCount;
        }

        /// <summary>
        /// When no restart is possible, the preference is set to -1, which closes the entry. The
        /// flag is returned so the caller can act on it.
        /// </summary>
        private bool HandleAutoRestart()
        {
            var isAutoRestartAvailable = IsAutoRestartAvailable();
            if (!isAutoRestartAvailable)
            {
                var appPrefDataManager = new AppPrefDataManager();
                appPrefDataManager.SetPref("appprefkeys_currentopenedsurveyentryid", -1);
            }
            return isAutoRestartAvailable;
        }

        /// <summary>
        /// Processes the respondent as fully completed. Once the maximum completion count is
        /// reached, it clears the entry's survey alarm notifications. It returns whether an
        /// automatic restart is available.
        /// </summary>
        public bool OnSurveyFinished()
        {
            var mobileSurveyEntryDataManager = new MobileSurveyEntryDataManager();
            var surveyEntry = mobileSurveyEntryDataManager.GetSurveyEntry(CurrentSurveyEntryId);
            CurrentRespondentHandler handler = new CurrentRespondentHandler(surveyEntry);
            handler.ProcessCurrentRespondent(hasPartialCompletion: false);

            // get survey entry data after respondent handler has been executed
            // respondent handler can update survey entry and we must take updated version
            surveyEntry = mobileSurveyEntryDataManager.GetSurveyEntry(CurrentSurveyEntryId);
            var survey = new MobileSurveyDataManager().GetSurvey(CurrentServerInfoId, CurrentProjectId);
            if (surveyEntry.IsMaxCompletionReached(survey))
            {
                SelfCompMobile.Instance.GetService<ISurveyAlarmManager>()
                        .ClearSurveyAlarmNotificationBySurveyEntryId(surveyEntryId: CurrentSurveyEntryId);
            }

            return HandleAutoRestart();
        }

        /// <summary>
        /// Same flow as OnSurveyFinished, but the respondent counts as a partial completion and
        /// alarms are left alone.
        /// </summary>
        public bool OnSurveyTimeoutTriggered()
        {
            var mobileSurveyEntryDataManager = new MobileSurveyEntryDataManager();
            var surveyEntry = mobileSurveyEntryDataManager.GetSurveyEntry(CurrentSurveyEntryId);
            CurrentRespondentHandler handler = new CurrentRespondentHandler(surveyEntry);
            handler.ProcessCurrentRespondent(hasPartialCompletion: true);

            return HandleAutoRestart();
        }

        /// <summary>
        /// Returns to the primary stage after the modal: clears the modal flag and re-arms the full
        /// survey timeout with a message that asks for a modal.
        /// </summary>
        public void RestartTimeout()
        {
            _hasTimeoutModalShown = false;
            _timeoutManager.Enable();
            _timeoutManager.Restart(_surveyTimeout, MessageFactory.CreateSurveyTimeoutTriggered(showModal: true));
        }

        public void NotifyTimeout()
        {
            // Restarts the primary stage at its full length. This happens only when a timeout is
            // configured, TimeoutManager allows a notification, and the modal is not up, so calls
            // made during the secondary stage cannot replace it.
            if (HasTimeout && _timeoutManager.IsNotifyAvailable() && !_hasTimeoutModalShown)
            {
                _hasTimeoutStarted = true;
                _timeoutManager.Restart(_surveyTimeout, MessageFactory.CreateSurveyTimeoutTriggered(showModal: true));
            }
        }

        public void StartSecondaryTimeout()
        {
            if (HasTimeout)
            {
                // The modal flag is set before the 10-unit stage is armed, which stops
                // NotifyTimeout from replacing that stage.
                _hasTimeoutModalShown = true;
                _timeoutManager.Enable();
                _timeoutManager.Restart(SecondarySurveyTimeout, MessageFactory.CreateSurveyTimeoutTriggered(showModal: false));
            }
        }

        public void ReleaseTimeoutSystem()
        {
            if (_timeoutManager != null)
                _timeoutManager.Dispose();
        }

        /// <summary>
        /// Disables the timer without clearing any flags, so ResumeTimeout can still tell which
        /// stage was active.
        /// </summary>
        public void StopTimeout()
        {
            if (HasTimeout)
            {
                _timeoutManager.Disable();
            }
        }

        /// <summary>
        /// Resumes whichever stage was active. If the modal was up, the message asking for a modal
        /// is sent at once through MessageHub instead of waiting; otherwise the primary stage
        /// restarts in full.
        /// </summary>
        public void ResumeTimeout()
        {
            if (HasTimeout)
            {
                _timeoutManager.Enable();
                if (_hasTimeoutStarted)
                {
                    if (_hasTimeoutModalShown)
                    {
                        MessageHub.Open.Send(MessageFactory.CreateSurveyTimeoutTriggered(showModal: true));
                    }
                    else
                    {
                        RestartTimeout();
                    }
                }  
            }
        }

        /// <summary>
        /// Works on a new SurveyEngineCacheManager, not one passed to ProcessSurveyEngineCache.
        /// </summary>
        public void ClearResponsesCache()
        {
            var cacheManager = new SurveyEngineCacheManager();
            cacheManager.ClearResponsesCache();
        }
        
        /// <summary>
        /// Raised from ProcessMessage for every SurveyTimeoutTriggered message, after any secondary
        /// stage has been armed.
        /// </summary>
        public event EventHandler<SurveyTimeoutArgs> TimeoutTriggered;
        public event EventHandler<SurveyAlarmTriggeredArgs> SurveyAlarmTriggered;
        
        public class SurveyTimeoutArgs : EventArgs
        {
            public bool ShowTimeoutModal { get; set; }
        }
        
        public class SurveyAlarmTriggeredArgs : EventArgs
        {
            public string notificationId { get; set; }
        }
        
        /// <summary>
        /// Matches the app language to a survey language. The ISO code, with '-' replaced by '_',
        /// is compared exactly, and its first two characters serve as a fallback. Example: 'pt-BR'
        /// becomes 'pt_BR'. A survey language 'pt_BR' wins over 'pt' wherever either sits in the
        /// list, 'pt' is used when 'pt_BR' is absent, and -1 is returned if neither exists.
        /// </summary>
        public int GetAppLanguageId()
        {
            var appCurrentLangIso = SelfCompMobile.Instance.GetService<BaseStringService>().GetCurrentLangaugeIsoCode().Replace("-", "_");
            var appCurrentLang2CharIso = appCurrentLangIso;
            if (appCurrentLang2CharIso.Length > 2)
                appCurrentLang2CharIso = appCurrentLang2CharIso.Substring(0, 2);
            var surveyLanguageProvider = new SurveyLanguageProvider();
            var surveyLanguages = surveyLanguageProvider.GetLanguages();
            Tortebex.Lormenia.Core.Common.Language.Lang langPerfected = null;
            Tortebex.Lormenia.Core.Common.Language.Lang lang2charPerfected = null;
            foreach (var item in surveyLanguages)
            {
                if (item.LangIdent == appCurrentLangIso)
                {
                    langPerfected = item;
                    // continue keeps an exact match from also being taken as the two-character
                    // match; both strings are equal when the code has two characters or fewer.
                    continue;
                }
                if (item.LangIdent == appCurrentLang2CharIso)
                {
                    // A later two-character match overwrites an earlier one.
                    lang2charPerfected = item;
                }
            }
            if (langPerfected != null)
                return langPerfected.LangId;
            if (lang2charPerfected != null)
                return lang2charPerfected.LangId;
            return -1;
        }

        /// <summary>
        /// Only clears the open-entry preference and leaves the respondent as it is, unlike the
        /// finish and timeout paths.
        /// </summary>
        public void SurveyPaused()
        {
            var appPrefDataManager = new AppPrefDataManager();
            appPrefDataManager.SetPref("appprefkeys_currentopenedsurveyentryid", -1);
        }
    }
}
