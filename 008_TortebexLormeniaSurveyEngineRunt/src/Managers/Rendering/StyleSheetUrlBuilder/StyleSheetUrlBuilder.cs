/*
 * Builds the stylesheet.aspx URL under the Wix renderer path. Its query describes the request:
 * project, execution mode, rendering mode, accessibility, mobile-layout and template overrides,
 * the responsive page master, and a cache-busting "unique" value. Parameters are collected in a
 * fixed order and joined with "&". Subclasses can switch off the HTML encoding of the query
 * through EncodeParameters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder
{
    public class StyleSheetUrlBuilder : IStyleSheetUrlBuilder
    {
        private readonly IRendererPaths _rendererPaths;

        protected virtual bool EncodeParameters
        {
            get { return true; }
        }

        public StyleSheetUrlBuilder(IRendererPaths rendererPaths)
        {
            _rendererPaths = rendererPaths;
        }

        public virtual string GetStyleSheetUrl(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName)
        {
            string unique;

            List<string> parameters = new List<string>();
            // In-memory packages get cache=false and a unique value made from the current tick
            // count, so every request gets a new URL. Other packages use "version-build", for
            // example "12-345", which stays the same until either part changes.
            if (surveyPackageCacheEntry.IsInMemorySurveyPackage)
            {
                parameters.Add("cache=false");
                unique = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                unique = string.Format("{0}-{1}", surveyPackageCacheEntry.SurveyPackage.Version, LormeniaCfgSettings.Build);
            }

            if (requestInfo.UseAccessibleRendering)
            {
                parameters.Add("acc=true");
            }

            // pid and executionMode are appended without URL encoding, while tml, otid and
            // pageMaster are encoded. executionMode uses the enum name, and rm uses the enum's
            // numeric value.
            parameters.Add("pid=" + requestInfo.ProjectId);
            parameters.Add("executionMode=" + requestInfo.SurveyExecutionMode);
            parameters.Add("unique=" + unique);
            parameters.Add("rm=" + (int)requestInfo.SurveyPageRenderingMode);

            if (!string.IsNullOrEmpty(requestInfo.TemporaryMobileLayoutSettings))
            {
                parameters.Add("tml=" + HttpUtil.UrlEncode(requestInfo.TemporaryMobileLayoutSettings));
            }

            if (!string.IsNullOrEmpty(requestInfo.OverrideTemplateId))
            {
                parameters.Add("otid=" + HttpUtil.UrlEncode(requestInfo.OverrideTemplateId));
            }

            // pageMaster is added only for responsive layouts with a non-empty page master name;
            // otherwise the name is ignored.
            if (surveyPackageCacheEntry.SurveyPackage.SurveyLayout.Responsive)
            {
                parameters.Add("responsive=true");
                if (!string.IsNullOrEmpty(pageMasterName))
                {
                    parameters.Add("pageMaster=" + HttpUtil.UrlEncode(pageMasterName));
                }
            }

            // For example ["pid=p1", "executionMode=Live", "unique=12-345", "rm=0"] becomes
            // "pid=p1&executionMode=Live&unique=12-345&rm=0".
            string query = string.Join("&", parameters.ToArray());
            // By default the query is HTML-encoded ("&" becomes "&amp;") for writing into markup;
            // subclasses that use the URL directly turn this off.
            return _rendererPaths.Wix + "stylesheet.aspx?" + (EncodeParameters ? HttpUtil.HtmlEncode(query) : query);
        }
    }
}
