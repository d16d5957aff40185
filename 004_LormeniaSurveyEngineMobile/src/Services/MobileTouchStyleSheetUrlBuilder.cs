/*
 * Builds the relative stylesheet.css URL for touch rendering from project id, execution mode, a
 * unique value, a fixed rendering mode of 2 and the layout's theme, and returns the joined query
 * HTML-encoded, so each & becomes &amp;.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetUrlBuilder;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class MobileTouchStyleSheetUrlBuilder : ITouchStyleSheetUrlBuilder
    {
        public string GetStyleSheetUrl(IFormInfo requestInfo, MobileLayoutSettings layoutSettings, int packageVersion)
        {
            var parameters = new List<string>();
            var debugInfo = new DebugInfo();
            // In debug a tick count makes each URL different; otherwise unique is
            // packageVersion-build, such as 3-1234.
            string uniqueParameter = debugInfo.IsDebug ? DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) : string.Format("{0}-{1}", packageVersion, LormeniaCfgSettings.Build);

            parameters.Add("pid=" + requestInfo.ProjectId);
            parameters.Add("executionMode=" + requestInfo.SurveyExecutionMode);
            parameters.Add("unique=" + uniqueParameter);
            parameters.Add("rm=" + 2);
            parameters.Add("theme=" + layoutSettings.ThemeId);

            var queryParameters = string.Join("&", parameters.ToArray());

            // Unlike the non-touch builder, no Wix path is put in front of the file name.
            return "stylesheet.css?" + HttpUtil.HtmlEncode(queryParameters);
        }
    }
}
