using CoreLibrary.Data;
using CoreLibrary.Data.Model;

namespace CoreLibrary.App.Presenters.Domain
{
    /// <summary>
    /// Settles the respondent an entry has in progress: a finished one moves to the entry's
    /// completed list, an unfinished one is queued as a partial upload when it cannot be resumed.
    /// </summary>
    public class CurrentRespondentHandler
    {
        private readonly MobileSurveyEntry _surveyEntry;

        public CurrentRespondentHandler(MobileSurveyEntry surveyEntry)
        {
            _surveyEntry = surveyEntry;
        }

        public CurrentRespondentHandler(int surveyEntryId) : this(new MobileSurveyEntryDataManager().GetSurveyEntry(surveyEntryId))
        {
        }

        /// <summary>
        /// hasPartialCompletion (a cancel or timeout) and autoStart (a survey that starts afresh
        /// each time) both end an unfinished respondent. Otherwise, as when a notification is
        /// tapped, it stays current so the survey resumes it.
        /// </summary>
        public void ProcessCurrentRespondent(bool hasPartialCompletion = false, bool autoStart = false, bool notificationTapped = false)
        {
            if (!_surveyEntry.IsRespondentInProgress())
            {
                return;
            }

            var entryDataManager = new MobileSurveyEntryDataManager();
            var respondentDataManager = new AppRespondentDataManager(MultiServerManager.Instance.GetPathProvider(_surveyEntry.ServerInfoId));
            if (respondentDataManager.IsRespondentCompletedStatus(_surveyEntry.ProjectId, _surveyEntry.CurrentRespondentId))
            {
                entryDataManager.ProcessRespondentCompletion(_surveyEntry.Id);
            }
            else if (hasPartialCompletion || autoStart)
            {
                entryDataManager.ProcessIncompleteRespondent(_surveyEntry.Id);
            }
        }
    }
}
