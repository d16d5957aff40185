/*
 * Builds the relative URL of the main touch stylesheet. The query carries the project id,
 * execution mode, a cache-busting unique value, a fixed respondent mode of 2 and the layout's
 * theme id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetUrlBuilder
{
    public class TouchStyleSheetUrlBuilder : ITouchStyleSheetUrlBuilder
    {
        public string GetStyleSheetUrl(IFormInfo requestInfo, MobileLayoutSettings layoutSettings, int packageVersion)
        {
            var urlParams = new List<string>();
            var debugInfo = new DebugInfo();

            const int respondentMode = 2;
            // In debug the current tick count changes the URL on every request. Otherwise it is
            // stable per package and build, e.g. package version 7 gives "7-" followed by the
            // build setting.
            var uniqueString = debugInfo.IsDebug ? DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) : string.Format("{0}-{1}", packageVersion, LormeniaCfgSettings.Build);

            urlParams.Add("pid=" + requestInfo.ProjectId);
            urlParams.Add("executionMode=" + requestInfo.SurveyExecutionMode);
            urlParams.Add("unique=" + uniqueString);
            urlParams.Add("rm=" + respondentMode);
            urlParams.Add("theme=" + layoutSettings.ThemeId);
            var urlParameters = string.Join("&", urlParams.ToArray());
            // The whole query string is HTML-encoded, so "&" separators come out as "&amp;", ready
            // to embed in markup.
            return "stylesheet.aspx?" + HttpUtil.HtmlEncode(urlParameters);
        }
    }
}
