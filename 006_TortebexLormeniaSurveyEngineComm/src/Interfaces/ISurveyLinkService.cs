/*
 * Builds respondent URLs, continue links and base URLs per project and execution mode, and reports
 * whether state bags are supported in a mode.
 */
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISurveyLinkService
	{
		/// <summary>
		/// Takes loop qualifiers as an untyped ArrayList and user parameters as a single string.
		/// </summary>
		string GetRespondentUrlForExecutionMode(SurveyInfo surveyInfo, string id, bool isCallblock, ArrayList loopQual, string userParameters, LormeniaConstants.SurveyExecutionMode executionMode, string projectId, int respondentId, string securityId, int language, IFormInfo formInfo);
	  string GetRespondentUrl(string projectId, LormeniaConstants.DatabaseType databaseType, string url, int? respondentId, string sid, LormeniaConstants.SurveyExecutionMode surveyExecutionMode, Dictionary<string, string> queryParameters);
    /// <summary>
    /// continueLinkParameters is optional and defaults to null; useStateBag can be checked against
    /// IsStateBagSupportedInExecutionMode for the same execution mode.
    /// </summary>
    string GetContinueLink(LormeniaConstants.SurveyExecutionMode surveyExecutionMode, string projectId, LormeniaConstants.DatabaseType databaseType, bool useStateBag, string urlPrefix, int? respondentId, string sid, int language, RespondentState respondentState, bool isQuickTest, string externalQuickTestKey, string externalTestKey, ContinueLinkParameters continueLinkParameters = null);
    bool IsStateBagSupportedInExecutionMode(LormeniaConstants.SurveyExecutionMode surveyExecutionMode);
		string GetBaseUrl(string projectId);
	}
}
