/*
 * Manages the current respondent's panel membership: community and sample-only status, credits and
 * balance, uniqueness checks, pending flags, survey history and external survey links. The
 * Respondent property is write-only, so the manager never hands the respondent back.
 */
using System;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IPanelManager
  {
    string CommunityPanelId { get; }
    bool IsCommunityPanelist { get; }
    IRespondent Respondent { set; }
    bool IsSampleOnlyPanelist { get; }
    /// <summary>
    /// Read-write, unlike IsSampleOnlyPanelist, which only exposes a bool.
    /// </summary>
    SampleOnlyStateType SampleOnlyState { get; set; }

		void DemandValidPanelProjectLink();
    void UpdateCommunityPanelistStatus(string value, DateTime now);
    void SetPanelistCredit(int panelistId, string sectionId, int credit, string comment, bool hasStatus, string[] customFieldNames, string[] customFieldValues);
    bool IsEmailTaken(string email, string communityPanelId, string communityPanelistId);
    bool IsUniqueIdTaken(string uniqueId, string communityPanelId);
    bool IsFieldValueTaken(string fieldName, string value, string communityPanelId, string panelistId);
    /// <summary>
    /// Takes a count limit, start position, date range, sort direction and field names, returning
    /// an array of PanelistCredit.
    /// </summary>
    PanelistCredit[] GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending, string[] fieldNames);
    int GetPanelistCreditBalance(DateTime minValue, DateTime maxValue);
    void UpdatePending(string panelId, int panelistId, int secondaryPanelistId, string surveyId, bool pending, LormeniaConstants.DatabaseType databaseType);
    void AddPanelSurveyHistory(string panelistId, string jobNumber);
    string GetExternalSurveyLink(string queryString);
    /// <summary>
    /// Takes the current state-machine state and the next sequence number as an int.
    /// </summary>
    void SetCookieForExternalSurvey(FSM_State currentState, int nextSequenceNumber);
  }
}
