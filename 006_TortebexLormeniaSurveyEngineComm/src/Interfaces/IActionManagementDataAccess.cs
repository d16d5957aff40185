/*
 * Declares the data-access layer that IActionManagementService receives. It covers case creation
 * under a hub or a program, role assignment, data-field values and hub lookups, and most of its
 * calls return integers.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IActionManagementDataAccess
	{
        int CreateAMCaseForHub(string name, int hubId, string workflowName, string extCaseSourceSurveyId, string extCaseSourceResponseId, string ptt1, string ptt2, string extCaseSourceId);
        int CreateAmCaseForProgram(string name, int programId, string workflowName, string extCaseSourceSurveyId, string extCaseSourceResponseId, string ptt1, string ptt2, string extCaseSourceId);
	    int AssignAMCaseRole(int caseId, string programRoleName, int portalId, int userListNameId, string contactName, string contactEmail, int retNumValue);
        /// <summary>
        /// Returns an int and writes the contact e-mail and name back through the two ref
        /// arguments, so callers must pass already-assigned string variables.
        /// </summary>
        int getUserInfoForEndUser(string username, int portalId, int userListNameId, ref string contactEmail, ref string contactName);
		bool AddAmCaseDataFieldValue(int caseId, string dataFieldLabel, string dataFieldValue);
	    int GetHubIdFromProgramId(int amProgramId);
	    int GetHubIdFromCaseId(int caseId);
        string GetSurveysHubSourceId(string surveyId, int hubId);
    }
}
