/*
 * Builds the asynchronous _gaq tracking snippet as a string for one or two account ids. It can
 * wrap the snippet in a script tag and append the loader for ga.js. Each tracker's commands are
 * pushed onto _gaq in order, so the page view push follows its account setup.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// http://code.google.com/apis/analytics/docs/tracking/asyncTracking.html
    /// </summary>
    public class GoogleAnalytics
    {
        public static string GetGoogleAnalyticsScript(List<string> googleAnalyticsAccountIds, bool includeScriptTag)
        {
            // With includeScriptReference false no _setAccount is written, only a _trackPageview
            // push with no prefix and no URL.
            return GetGoogleAnalyticsScript(googleAnalyticsAccountIds, includeScriptTag, string.Empty, false, string.Empty);
        }
        public static string GetGoogleAnalyticsScript(List<string> googleAnalyticsAccountIds, bool includeScriptTag, string url, bool includeScriptReference, string prefix)
        {
            // An empty list throws ArgumentException.
            if (googleAnalyticsAccountIds.Count == 0) throw new ArgumentException("Missing Google Analytics account ids");

            var script = new StringBuilder();
            // A URL "/a" becomes " , '/a'", which gives "_gaq.push(['_trackPageview' , '/a']);".
            string urlParam = string.IsNullOrEmpty(url) ? string.Empty : " , '" + url + "'";

            if (includeScriptTag)
            {
                script.Append("<script type=\"text/javascript\">");
            }

            script.Append("\nvar _gaq = _gaq || []; ");
            AddGoogleAnalyticsTracker(script, includeScriptReference, googleAnalyticsAccountIds[0], prefix, urlParam);

            // A second, non-empty id gets the fixed "b." tracker prefix; ids after the second are
            // ignored.
            if (googleAnalyticsAccountIds.Count > 1 && !string.IsNullOrEmpty(googleAnalyticsAccountIds[1]))
                AddGoogleAnalyticsTracker(script, includeScriptReference, googleAnalyticsAccountIds[1], "b.", urlParam);

            if (includeScriptReference)
            {
                script.Append(@"
(function(d) {
  var ga = d.createElement('script'); ga.type = 'text/javascript'; ga.async = true;
  ga.src = ('https:' == d.location.protocol ? 'https://ssl' : 'http://www') + '.google-analytics.com/ga.js'; 
  var s = d.getElementsByTagName('script')[0]; s.parentNode.insertBefore(ga, s); 
})(document);
");
            }

            if (includeScriptTag)
            {
                script.Append("</script>\n");
            }

            return script.ToString();
        }

        private static void AddGoogleAnalyticsTracker(StringBuilder script, bool includeScriptReference, string id, string prefix, string urlParam)
        {
            if (includeScriptReference)
            {
                // With prefix "b." and id X this writes "_gaq.push(['b._setAccount', 'X']);".
                script.AppendFormat("\n_gaq.push(['{0}_setAccount', '{1}']);", prefix, id);
            }

            script.AppendFormat("\n_gaq.push(['{0}_trackPageview'{1}]);", prefix, urlParam);
        }
    }
}
