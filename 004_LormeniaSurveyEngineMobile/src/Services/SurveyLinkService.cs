/*
 * Builds respondent, continue and base links for the mobile engine as relative page names of the
 * form projectId.aspx followed by a query string. Each link method gathers its parameters into a
 * dictionary, adds the respondent id as r and the security id as s when present, and joins the
 * pairs with URL-encoded values. Several arguments, such as database type, URL prefix and form
 * info, are accepted but do not affect the result, and the state bag is reported unsupported for
 * every execution mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;
using LormeniaConstants = Tortebex.Lormenia.LormeniaConstants;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class SurveyLinkService : ISurveyLinkService
    {
        public string GetRespondentUrlForExecutionMode(SurveyInfo surveyInfo, string id,
            bool isCallblock, ArrayList loopQual, string userParameters,
            LormeniaConstants.SurveyExecutionMode executionMode, string projectId,
            int respondentId, string securityId, int language, IFormInfo formInfo)
        {
            var queryParameters = QueryParametersHelper.GetQueryParameters(
                id, isCallblock, loopQual, userParameters, null);
            // The helper's parameters must not already hold r or s, since Dictionary.Add throws on
            // a duplicate key.
            AddRespIdAndSidParameters(queryParameters, respondentId, securityId);
            return string.Format("{0}.aspx?{1}", projectId, GetQueryString(queryParameters));
        }

        public string GetRespondentUrl(string projectId, LormeniaConstants.DatabaseType databaseType, string url,
            int? respondentId, string sid, LormeniaConstants.SurveyExecutionMode surveyExecutionMode,
            Dictionary<string, string> queryParameters)
        {
            // The caller's dictionary is copied so adding r and s leaves it unchanged; a null
            // argument starts from an empty set.
            var parameters = queryParameters != null ? new Dictionary<string, string>(queryParameters) : new Dictionary<string, string>();
            AddRespIdAndSidParameters(parameters, respondentId, sid);
            return string.Format("{0}.aspx?{1}", projectId, GetQueryString(parameters));
        }

        public string GetContinueLink(LormeniaConstants.SurveyExecutionMode surveyExecutionMode, string projectId, LormeniaConstants.DatabaseType databaseType,
            bool useStateBag, string urlPrefix, int? respondentId, string sid, int language, RespondentState respondentState, bool isQuickTest,
            string externalQuickTestKey, string externalTestKey, ContinueLinkParameters continueLinkParameters = null)
        {
            var queryParameters = QueryParametersHelper.GetContinueLinkQueryParameters(surveyExecutionMode,
                useStateBag, language, respondentState, isQuickTest, externalQuickTestKey, externalTestKey, continueLinkParameters);

            AddRespIdAndSidParameters(queryParameters, respondentId, sid);
            return string.Format("{0}.aspx?{1}", projectId, GetQueryString(queryParameters));
        }

        public bool IsStateBagSupportedInExecutionMode(LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
        {
            return false;
        }

        public string GetBaseUrl(string projectId)
        {
            return projectId + ".aspx";
        }

        private static void AddRespIdAndSidParameters(Dictionary<string, string> requestParameters, int? respondentId, string sid)
        {
            // Example: respondent id 42 with a null sid adds only r=42; the invariant culture
            // keeps the number free of culture-specific formatting.
            if (respondentId != null)
                requestParameters.Add("r", respondentId.Value.ToString(CultureInfo.InvariantCulture));

            if (sid != null)
                requestParameters.Add("s", sid);
        }

        private static string GetQueryString(Dictionary<string, string> requestParameters)
        {
            var list = new List<string>();

            // Only values are URL-encoded and keys are written as they are, in the dictionary's
            // enumeration order. Example: r 42 and s "a b" give r=42&s=a+b.
            list.AddRange(requestParameters.Select(pair => string.Format(CultureInfo.InvariantCulture, "{0}={1}", pair.Key, HttpUtility.UrlEncode(pair.Value))));

            // An empty dictionary yields an empty string, so the link then ends in a bare question
            // mark.
            return string.Join("&", list.ToArray());
        }
    }
}
