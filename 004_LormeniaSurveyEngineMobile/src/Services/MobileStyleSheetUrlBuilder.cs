/*
 * Builds the URL of the generated stylesheet.css under the renderer's Wix path. The query carries
 * project id, execution mode, a unique value, the rendering mode and, for responsive layouts, the
 * page master. The unique value changes on every call for in-memory packages, or else whenever the
 * package version or the build changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class MobileStyleSheetUrlBuilder : IStyleSheetUrlBuilder
    {
        private readonly IRendererPaths _rendererPaths;

        public MobileStyleSheetUrlBuilder(IRendererPaths rendererPaths)
        {
            _rendererPaths = rendererPaths;
        }

        protected virtual bool EncodeParameters
        {
            get { return true; }
        }

        public virtual string GetStyleSheetUrl(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName)
        {
            string uniqueParameter;
            var parameters = new List<string>();
            // In-memory packages get cache=false and a tick count, so every call yields a
            // different URL.
            if (surveyPackageCacheEntry.IsInMemorySurveyPackage)
            {
                parameters.Add("cache=false");
                uniqueParameter = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Otherwise unique is version-build: package version 7 and build 1234 give
                // unique=7-1234, which stays stable until either changes.
                uniqueParameter = string.Format("{0}-{1}",
                    surveyPackageCacheEntry.SurveyPackage.Version,
                    LormeniaCfgSettings.Build);
            }

            parameters.Add("pid=" + requestInfo.ProjectId);
            parameters.Add("executionMode=" + requestInfo.SurveyExecutionMode);
            parameters.Add("unique=" + uniqueParameter);
            // The rendering mode enum is sent as its integer value.
            parameters.Add("rm=" + ((int)requestInfo.SurveyPageRenderingMode));
            // The page master is sent only for responsive layouts that have a name; it is
            // URL-encoded here, before the whole query is HTML-encoded below.
            if (surveyPackageCacheEntry.SurveyPackage.SurveyLayout.Responsive && !String.IsNullOrEmpty(pageMasterName))
                parameters.Add("pageMaster=" + HttpUtil.UrlEncode(pageMasterName));

            var queryParameters = string.Join("&", parameters.ToArray());

            // With encoding on, "&" becomes "&amp;" in the emitted attribute. Subclasses can
            // override EncodeParameters to get the raw query.
            return _rendererPaths.Wix + "stylesheet.css?" + (EncodeParameters ? HttpUtil.HtmlEncode(queryParameters) : queryParameters);
        }
    }
}
