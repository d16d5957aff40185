/*
 * Adapts the mobile response-writer interface to ResponseSetDataManager. Each Write call passes
 * the project, response and respondent ids and both value tables straight to a single update call
 * on a manager created once per writer.
 */
using System;
using System.Collections;
using Lormenia.SurveyEngine.Mobile.API;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class ResponseWriter : IMobileResponseWriter
    {
        private readonly ResponseSetDataManager _surveyEngineDataManager;

        public ResponseWriter()
        {
            _surveyEngineDataManager = new ResponseSetDataManager();
        }

        public void Write(string projectId, Int32 responseId, Int32 respondentId, Hashtable responseValues, Hashtable responseControlValues)
        {
            _surveyEngineDataManager.UpdateSelectedResponsesAndResponseControl(projectId, responseId, respondentId, responseValues, responseControlValues);
        }
    }
}
