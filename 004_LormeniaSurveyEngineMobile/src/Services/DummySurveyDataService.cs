/*
 * Implements ISurveyDataService with methods that each throw NotImplementedException. Setting
 * survey status, reading response table data and mapping respondent ids all fail at the call.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.Authoring.ProjectManagement;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySurveyDataService: ISurveyDataService
    {
        /// <summary>
        /// The optional apiuser flag changes nothing; the method throws either way.
        /// </summary>
        public void SetSurveyStatus(string currentProjectId, SurveyStatusType surveyStatusType, bool apiuser = false)
        {
            throw new System.NotImplementedException();
        }

        public List<string> GetSelectedResponseTableData(string projectid, string respid, string tableid, string outputColumn)
        {
            throw new System.NotImplementedException();
        }

        public int GetResponseIdFromRespId(string projectId, DatabaseType dbType, int respId)
        {
            throw new System.NotImplementedException();
        }

        public bool RespondentRecordExists(string projectId, int respId, string sid)
        {
            throw new System.NotImplementedException();
        }
    }
}
