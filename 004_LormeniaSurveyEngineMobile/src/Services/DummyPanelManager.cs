/*
 * Implements IPanelManager with auto-properties that keep whatever is assigned, and with methods
 * that do nothing or return false, zero or null. DummyPanelFactory creates it without arguments,
 * so CommunityPanelId and Respondent start as null, the bool flags as false and SampleOnlyState at
 * its default until a caller sets them.
 */
using Tortebex.Lormenia.Authoring.ProjectManagement;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System;
namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyPanelManager : IPanelManager
    {
        public string CommunityPanelId { get; set; }
        public bool IsCommunityPanelist { get; set; }
        public IRespondent Respondent { get; set; }
        public bool IsSampleOnlyPanelist { get; set; }
        public SampleOnlyStateType SampleOnlyState { get; set; }

        /// <summary>
        /// Returns without checking anything, so no panel-project link is ever rejected here.
        /// </summary>
        public void DemandValidPanelProjectLink()
        {

        }

        public void UpdateCommunityPanelistStatus(string value, DateTime now)
        {

        }

        public void SetPanelistCredit(int panelistId, string sectionId, int credit, string comment, bool hasStatus, string[] customFieldNames, string[] customFieldValues)
        {

        }

        /// <summary>
        /// This check, IsUniqueIdTaken and IsFieldValueTaken all answer false, so any email, unique
        /// id or field value is treated as free.
        /// </summary>
        public bool IsEmailTaken(string email, string communityPanelId, string communityPanelistId)
        {
            return false;
        }

        public bool IsUniqueIdTaken(string uniqueId, string communityPanelId)
        {
            return false;
        }

        /// <summary>
        /// Returns null rather than an empty array, whatever range, paging or ordering is
        /// requested.
        /// </summary>
        public PanelistCredit[] GetPanelistCredits(int topN, DateTime fromDate, DateTime toDate, int startPosition, bool orderAscending, string[] fieldNames)
        {
            return null;
        }

        /// <summary>
        /// Returns zero for any date range, including DateTime.MinValue to DateTime.MaxValue.
        /// </summary>
        public int GetPanelistCreditBalance(DateTime minValue, DateTime maxValue)
        {
            return 0;
        }

        public void UpdatePending(string panelId, int panelistId, int secondaryPanelistId, string surveyId, bool pending, DatabaseType databaseType)
        { }

        public void AddPanelSurveyHistory(string panelistId, string jobNumber)
        {
        }

        /// <summary>
        /// Returns null for any query string, so no external survey link is built.
        /// </summary>
        public string GetExternalSurveyLink(string queryString)
        {
            return null;
        }

        public void SetCookieForExternalSurvey(FSM_State currentState, int nextSequenceNumber)
        {
        }

        public bool IsFieldValueTaken(string fieldName, string value, string communityPanelId,
            string panelistId)
        {
            return false;
        }
    }
}
