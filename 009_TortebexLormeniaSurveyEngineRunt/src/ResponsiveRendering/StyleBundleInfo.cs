/*
 * Decides whether a page uses a prebuilt static CSS bundle and builds that bundle's URLs. Each URL
 * is made from a fixed root, the rendering version, the page master's bundle name and a query
 * value taken from LormeniaConfiguration.Patch.
 */
using Lormenia.Configuration;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
    public class StyleBundleInfo
    {
        const string StaticBundlesServerRoot = "/cf_clientutil/se";
        private readonly PageMaster _pageMaster;
        private readonly string _renderingVersion;

        public StyleBundleInfo(PageMaster pageMaster, string renderingVersion)
        {
            _pageMaster = pageMaster;
            _renderingVersion = renderingVersion;
        }

        /// <summary>
        /// True only when both the version and the bundle name are non-empty and CustomCSS does not
        /// contain BUNDLE_OVERRIDE_V. Example: version "v2", bundle "Blue" and CustomCSS null give
        /// true.
        /// </summary>
        public bool UseStaticBundle =>
            !string.IsNullOrEmpty(_renderingVersion) &&
            !string.IsNullOrEmpty(_pageMaster.StyleBundleName) &&
            !(!string.IsNullOrEmpty(_pageMaster.CustomCSS) && _pageMaster.CustomCSS.Contains("BUNDLE_OVERRIDE_V"));

        /// <summary>
        /// Checks only the bundle name; the version and CustomCSS are not considered.
        /// </summary>
        public bool NoBundle => string.IsNullOrEmpty(_pageMaster.StyleBundleName);

        /// <summary>
        /// With version "v2" and bundle "Blue" this gives /cf_clientutil/se/v2/Blue.css?v= followed
        /// by the patch value.
        /// </summary>
        public string StaticBundleUrl =>
            $"{StaticBundlesServerRoot}/{_renderingVersion}/{_pageMaster.StyleBundleName}.css?v={LormeniaConfiguration.Patch}";

        /// <summary>
        /// Same path as StaticBundleUrl, with -fix added before the .css extension.
        /// </summary>
        public string StaticBundleFixesForCurrentVersionUrl =>
            $"{StaticBundlesServerRoot}/{_renderingVersion}/{_pageMaster.StyleBundleName}-fix.css?v={LormeniaConfiguration.Patch}";
    }
}
