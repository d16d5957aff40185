/*
 * Declares the case operations used by the engine. Unlike the data-access layer, it takes source
 * and display application ids alongside the external survey and response ids, and its role and
 * field calls return bool.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IActionManagementService
	{
		/// <summary>
		/// Takes the data-access object and returns an IActionManagementService, which allows a
		/// fluent setup call before the case operations.
		/// </summary>
		IActionManagementService withActionManagementDataAccess(IActionManagementDataAccess dataAccess);
		int CreateAMCaseForHub(string name, int hubId, string workflowName, int sourceApplicationId, int displayApplicationId, string extCaseSourceSurveyId, string extCaseSourceResponseId, string ptt1, string ptt2);
		int CreateAMCaseForProgram(string name, int programId, string workflowName, int sourceApplicationId, int displayApplicationId, string extCaseSourceSurveyId, string extCaseSourceResponseId, string ptt1, string ptt2);
	    bool AssignAMCaseRole(int caseId, string programRoleName, string username, int portalId, string extCaseSourceSurveyId, string extCaseSourceResponseId);
	    bool AddAMCaseDataFieldValue(int caseId, string dataFieldLabel, string dataFieldValue, string extCaseSourceSurveyId, string extCaseSourceResponseId);
	}
}
