/*
 * Builds what the browser receives when an interview ends, either an HTML/script body or a
 * redirect URL, depending on the request kind and the survey settings. GetInterviewEndHtml chooses
 * the body. An inline-survey callback gets a call to the client object's End method. CATI mode
 * gets a page carrying a hidden EOF marker. A popup survey gets a script that closes the window,
 * signals its parent and navigates away. Any other request gets null. The popup script and
 * GetInterviewEndRedirect share GetRedirectUrl, which prefers the respondent's panel return URL
 * over the survey's per-language end link.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal class ExitPageRenderer
    {
        private readonly IFormInfo _requestInfo;
        private readonly SurveyInfo _surveyInfo;
        private readonly IRespondent _respondent;
        private readonly string _inlineSurveyClientObjectId;
        private readonly bool _isRedirect;        

        public ExitPageRenderer(IFormInfo requestInfo, SurveyInfo surveyInfo, IRespondent respondent, string inlineSurveyClientObjectId, bool isRedirect)
        {
            _requestInfo = requestInfo;
            _surveyInfo = surveyInfo;
            _respondent = respondent;
            _inlineSurveyClientObjectId = inlineSurveyClientObjectId;
            _isRedirect = isRedirect;
        }

        public string GetInterviewEndHtml()
        {
            // The checks run in a fixed order, so an inline callback wins even when the execution
            // mode is CATI, and CATI wins over a popup survey.
            if (_requestInfo.IsInlineSurveyCallback)
            {
                // The result is a bare JavaScript statement, not a page; for the id "svy1" it is
                // "svy1.End();".
                return _inlineSurveyClientObjectId + ".End();";
            }

            if (_requestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cati)
            {
                return GetCatiEOFPageHtml();
            }

            if (_surveyInfo.Popup)
            {
                return GetPopupSurveyEndHtml();
            }

            return null;
        }

        public string GetInterviewEndRedirect()
        {
            // Both flags must hold to suppress the URL; a single sign-on survey that is not
            // redirecting still gets one.
            if (_surveyInfo.SingleSignOn && _isRedirect)
            {
                return null;
            }

            return GetRedirectUrl();
        }

        private string GetPopupSurveyEndHtml()
        {
            // Any exception from touching top is swallowed, so the postMessage and the navigation
            // still run; the URL is JavaScript-string-encoded so quotes or backslashes in it
            // cannot end the string literal early.
            return "\n<html>\n" + "<script type=\"text/javascript\">\n" +
                "try {\n" +
                "    if(top.opener)\n" +
                "        top.close();\n" +
                "} \n" +
                "catch (e) {\n" +
                "}\n" +
                "if (window.parent && typeof (window.parent.postMessage) === 'function') {\n" +
                "    window.parent.postMessage({type: 'cf-survey-end'}, '*');\n" +
                "}\n" +
                "window.location.replace(\"" + System.Web.HttpUtility.JavaScriptStringEncode(GetRedirectUrl()) + "\");\n" +
                "</script>\n" +
                "</html>\n";
        }

        private string GetCatiEOFPageHtml()
        {
            List<string> scripts = new List<string>();

            DomainOverrideHelper overrideHelper = new DomainOverrideHelper(_requestInfo);
            if (overrideHelper.UseDomainOverride)
            {
                scripts.Add(overrideHelper.DomainOverrideScript);
            }

            // The script element is written even when no domain override applies, leaving it
            // empty.
            return "\n<html>\n" + "<input type=\"hidden\" value=\"EOF\">\n" +
                "<script type=\"text/javascript\">" + string.Join("\n", scripts) + "</script>\n" +
                "</html>";
        }

        private string GetRedirectUrl()
        {
            if (!string.IsNullOrEmpty(_respondent.PanelPageReturnUrl))
            {
                return _respondent.GetFormattedPanelPageReturnUrl();
            }

            // Reached only when the panel return URL is null or empty; the end link is picked by
            // the respondent's language id.
            return _surveyInfo.EndLink[_respondent.LanguageId];
        }
    }
}
