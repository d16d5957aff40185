/*
 * Implements IPanelService with members that each throw NotImplementedException. They cover
 * panelist lookup and creation, panel and survey-history variables, response deletion and error
 * text. Unlike DummyPanelManager, which answers with default values, this class raises an
 * exception on any call.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyPanelService : IPanelService
    {
        /// <summary>
        /// Even this result-code lookup, which needs no storage, throws.
        /// </summary>
        public string ResolveUpdatePanelVariableError(int resultCode)
        {
            throw new System.NotImplementedException();
        }

        public string[] GetPanelVariables(string communityPanelId, int parse, string[] fieldNames)
        {
            throw new System.NotImplementedException();
        }

        public bool SurveyHistoryExists(string communityPanelId, int parse, string jobNumber)
        {
            throw new System.NotImplementedException();
        }

        public int AddSurveyHistory(string panelId, string surveyId, int panelistId, string jobNumber)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The update methods would return int result codes, but none is produced here; they throw
        /// instead.
        /// </summary>
        public int UpdatePanelVariables(string communityPanelId, int parse, string[] fieldNames, string[] fieldValues)
        {
            throw new System.NotImplementedException();
        }

        public int UpdateSurveyHistoryVariables(string communityPanelId, int parse, string jobNumber,
            string[] fieldNames, string[] fieldValues)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Nothing is deleted; the call throws before projectId, databaseType or userId is used.
        /// </summary>
        public void DeleteCurrentResponse(string projectId, DatabaseType databaseType, string userId)
        {
            throw new System.NotImplementedException();
        }

        public int AddPanelist(string communityPanelId, string[] fieldNames, string[] fieldValues)
        {
            throw new System.NotImplementedException();
        }

        public Panelist GetPanelist(int responseId, string projectId, DatabaseType dbType, bool b)
        {
            throw new System.NotImplementedException();
        }
    }
}
