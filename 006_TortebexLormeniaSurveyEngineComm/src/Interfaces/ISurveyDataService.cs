/*
 * Sets survey status, with apiuser defaulting to false. It also reads response table data as
 * strings, maps a resp id to a response id and checks whether a respondent record exists.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.Authoring.ProjectManagement;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISurveyDataService
	{
    void SetSurveyStatus(string currentProjectId, SurveyStatusType surveyStatusType, bool apiuser = false);
    List<string> GetSelectedResponseTableData(string projectid, string respid, string tableid, string outputColumn);
    int GetResponseIdFromRespId(string projectId, LormeniaConstants.DatabaseType dbType, int respId);
    bool RespondentRecordExists(string projectId, int respId, string sid);
	}
}
