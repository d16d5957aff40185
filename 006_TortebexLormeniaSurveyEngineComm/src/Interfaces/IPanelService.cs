/*
 * Declares panel operations against a community panel: reading and updating panel variables,
 * survey history, adding panelists and deleting the current response. Several of these calls
 * return int result codes.
 */
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IPanelService
	{
    /// <summary>
    /// Turns an int result code, such as one from UpdatePanelVariables, into an error string.
    /// </summary>
    string ResolveUpdatePanelVariableError(int resultCode);
    string[] GetPanelVariables(string communityPanelId, int parse, string[] fieldNames);
    bool SurveyHistoryExists(string communityPanelId, int parse, string jobNumber);
    int AddSurveyHistory(string panelId, string surveyId, int panelistId, string jobNumber);
    int UpdatePanelVariables(string communityPanelId, int parse, string[] fieldNames, string[] fieldValues);
    int UpdateSurveyHistoryVariables(string communityPanelId, int parse, string jobNumber, string[] fieldNames, string[] fieldValues);
    void DeleteCurrentResponse(string projectId, LormeniaConstants.DatabaseType databaseType, string userId);
    int AddPanelist(string communityPanelId, string[] fieldNames, string[] fieldValues);
    Panelist GetPanelist(int responseId,
      string projectId,
      LormeniaConstants.DatabaseType dbType, bool b);
  }
}
