/*
 * Tracks which survey entry is open through the app preference
 * appprefkeys_currentopenedsurveyentryid, and resets entries when a survey is canceled or
 * replaced. The constructor reads that preference, loads the entry and its survey, and keeps the
 * survey's DisallowPauseAndResume flag. Pausing only sets the preference to -1. Canceling and
 * starting a new entry first run that entry's current respondent through CurrentRespondentHandler
 * as a partial completion.
 */
using CoreLibrary.App.MessageSystem;
using CoreLibrary.App.Presenters.Domain;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using System.Collections.Generic;

namespace CoreLibrary.App.Presenters
{
    public class SurveyPresenter : BasePresenter
    {
        private readonly bool _disallowPauseAndResume;
        private AppPrefDataManager _appPrefDataManager;
        private MobileSurveyEntryDataManager _mobileSurveyEntryDataManager;
        
        public bool DisallowPauseAndResume => _disallowPauseAndResume;

        /// <summary>
        /// Requires the preference to hold the id of an existing entry; int.Parse throws if the
        /// stored value is not an integer.
        /// </summary>
        public SurveyPresenter()
        {
            _appPrefDataManager = new AppPrefDataManager();
            _mobileSurveyEntryDataManager = new MobileSurveyEntryDataManager();
            
            string openedSurveyEntryIdStr = _appPrefDataManager.GetPref("appprefkeys_currentopenedsurveyentryid").Value;
            MobileSurveyEntry openedSurveyEntry = _mobileSurveyEntryDataManager.GetSurveyEntry(int.Parse(openedSurveyEntryIdStr));
            
            var surveyManager = new MobileSurveyDataManager();
            var survey = surveyManager.GetSurvey(openedSurveyEntry.ServerInfoId, openedSurveyEntry.ProjectId);
            _disallowPauseAndResume = survey.DisallowPauseAndResume;
        }
        public override void InitializePresenter() { }
        public override void ProcessMessage(Message param) { }

        public override List <MessageType> ReceiveTypes => new List<MessageType>();

        public void SurveyPaused()
        {
            _appPrefDataManager.SetPref("appprefkeys_currentopenedsurveyentryid", -1);
        }

        public void SurveyCanceled()
        {
            // The id is read before the preference is cleared, because the reset needs the entry
            // that was open.
            string openedSurveyEntryIdStr = _appPrefDataManager.GetPref("appprefkeys_currentopenedsurveyentryid").Value;
            ResetSurveyEntry(int.Parse(openedSurveyEntryIdStr));
            
            _appPrefDataManager.SetPref("appprefkeys_currentopenedsurveyentryid", -1);
        }

        public void SetupNewCurrentSurveyEntry(int surveyEntryId)
        {
            // The new entry is reset before it is recorded as the open one.
            ResetSurveyEntry(surveyEntryId: surveyEntryId);

            _appPrefDataManager.SetPref("appprefkeys_currentopenedsurveyentryid", surveyEntryId);
        }

        /// <summary>
        /// Treats the entry's current respondent as partially completed, the same way
        /// SurveyViewPresenter.OnSurveyTimeoutTriggered does.
        /// </summary>
        private void ResetSurveyEntry(int surveyEntryId)
        {
            MobileSurveyEntry surveyEntry = _mobileSurveyEntryDataManager.GetSurveyEntry(surveyEntryId: surveyEntryId);
            CurrentRespondentHandler handler = new CurrentRespondentHandler(surveyEntry);
            handler.ProcessCurrentRespondent(hasPartialCompletion: true);
        }
    }
}
