/*
 * Produces an HTML page whose script measures the viewport and reloads the current URL with
 * "__sres=height|width" appended. For browsers without JavaScript, a noscript link points to the
 * request URL with its query rebuilt to include "__rm=3". RequestUrl must be set before
 * GetClientDetectionScript is called, because the link is built from it. _returnUrl is overwritten
 * on each call.
 */
using System;
using System.Collections.Specialized;
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ClientDetection
{
    class ClientDetector : IClientDetector
    {
        public Uri RequestUrl { get; set; }
        private string _returnUrl;

        public string GetClientDetectionScript()
        {
            // The script text is a format argument, not part of the format string, so its braces
            // need no doubling. In the script, ln is 1 when the URL ends in "?" or "&", so nothing
            // is inserted; with no query it is 0 and "?" is added; otherwise "&" is used. Sizes
            // are divided by devicePixelRatio and floored, so innerHeight 1600 at ratio 2 gives
            // 800. loc.replace reloads without adding a history entry.
            string js = string.Format(
                @"<!doctype html>
<html>
<head>
<meta name=""viewport"" content=""width=device-width, initial-scale=1.0""/>
<meta http-equiv=""cache-control"" content=""no-cache"">
<script type=""text/javascript"">
{0}
</script>
<noscript>
<p id=""noscriptlink"">Javascript seems to be disabled in your browser. 
<a href=""{1}"" target=""_self"">Press here</a> to open the survey.</p>
</noscript>
</head>
<body onload='setTimeout(check, 0);'>
</body>
</html>",

                @"
var noscriptlinkElement = document.getElementById('noscriptlink');
if(noscriptlinkElement !== null) noscriptlinkElement.style.display = 'none';
function check() {
        var loc = document.location,
            hr = loc.href,
            ln = hr.charAt(hr.length - 1) == ""?"" || hr.charAt(hr.length - 1) == ""&"" ? 1 : loc.search.length,
            win = document.defaultView || document.parentWindow,
            ratio = win.devicePixelRatio ? win.devicePixelRatio : 1,
            h = win.innerHeight,
            w = win.innerWidth,
            root = document.documentElement;

        if (!h) {
            h = root.clientHeight;
            w = root.clientWidth;
        }

        h = Math.floor(h / ratio);
        w = Math.floor(w / ratio);

        loc.replace(hr + (ln == 0 ? ""?"" : ln == 1 ? """" : ""&"") + ""__sres="" + h + ""|"" + w);
}
", GetNoScriptSurveyLink());

            return js;
        }

        private string GetNoScriptSurveyLink()
        {
            _returnUrl = RequestUrl.AbsoluteUri;
            if (!string.IsNullOrEmpty(RequestUrl.Query))
            {
                //if it is an existing URL (could be that the user typed it in their browser) then we need to strip off the query string
                _returnUrl = _returnUrl.Substring(0, _returnUrl.IndexOf("?", StringComparison.OrdinalIgnoreCase));

            }
            // The original parameters are kept, and __rm is set to "3", replacing any existing
            // value. "?x=1" thus keeps x=1 alongside __rm=3.
            NameValueCollection parameters = RequestUrl.Query.ToNameValueCollection();
            parameters["__rm"] = "3";
            _returnUrl += parameters.ToQueryString();

            return _returnUrl;
        }



    }
}
