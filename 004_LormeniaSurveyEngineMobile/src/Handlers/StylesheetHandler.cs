/*
 * Builds the CSS text for a stylesheet request by joining asset files with styles defined by the
 * survey. GetStylesheet reads the project id, rendering mode, page master name and theme from the
 * URL query. It then loads the survey package from the cache and picks one of two branches. In
 * touch mode it returns touch.css, a mobile theme file and generated layout overrides. Any other
 * mode returns either the responsive page-master bundles or the fixed xhtml and skin stylesheets.
 * All asset text is read through the injected IAssetReader, and folder roots come from
 * SurveyEnginePathProvider.Current.
 */
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;

namespace Lormenia.SurveyEngine.Mobile.Handlers
{
    public class StylesheetHandler
    {
        /// <summary>
        /// Used as the mobile layout key when the URL has no theme value.
        /// </summary>
        private const string DefaultPageMasterId = "0";
        private readonly IAssetReader _assetReader;

        public StylesheetHandler(IAssetReader assetReader)
        {
            _assetReader = assetReader;
        }

        public string GetStylesheet(string url)
        {
            // pid and rm are read with the indexer, so a URL without either key throws
            // KeyNotFoundException. A URL with no '?' at all also throws, because UrlParser
            // returns an empty dictionary. A missing pageMaster becomes the empty string, and a
            // missing theme becomes null.
            var urlValues = UrlParser.ExtractQueryValues(url);
            var projectId = urlValues["pid"];
            var renderingMode = urlValues["rm"];
            var pageMasterName = urlValues.ContainsKey("pageMaster") ? urlValues["pageMaster"] : "";
            urlValues.TryGetValue("theme", out var activeTheme);
            var package = GetSurveyPackage(projectId);

            // Only an rm value equal to the Touch enum's integer written as a string selects the
            // touch branch. Any other value, including a missing theme-independent variant or an
            // oddly formatted number, gets the desktop stylesheet.
            if (renderingMode != ((int)Tortebex.Lormenia.LormeniaConstants.SurveyPageRenderingMode.Touch).ToString()) {
                return GetDesktopRenderingStylesheet(package, pageMasterName);
            } else {
                return GetTouchRenderingStylesheet(package, activeTheme);
            }
        }


        private string GetDesktopRenderingStylesheet(SurveyPackage surveyPackage, string pageMasterName)
        {
            var fullStyleSheet = new StringBuilder();
            var isResponsiveSurvey = IsResponsiveSurvey(surveyPackage);
            if (isResponsiveSurvey) {
                // A null rendering version becomes v1, and that value also names the asset
                // subfolder under se.
                var renderingVersion = surveyPackage.SurveyInfo.RenderingVersion ?? "v1";
                // Looked up by the query's pageMaster value, which is the empty string when the
                // URL omits it.
                var currentPageMaster = surveyPackage.SurveyLayout.PageMasters[pageMasterName];
                var pageMasterStyleBundleName = currentPageMaster.StyleBundleName;
                var styleBundleInfo = new StyleBundleInfo(currentPageMaster, renderingVersion);
                var pathToStyleBundleDir = Path.Combine(SurveyEnginePathProvider.Current.ClientUtilAssetFolder, "se", renderingVersion);

                // The order matters for the cascade. The -fix file comes first, then the static
                // bundle when StyleBundleInfo asks for one, and the page master's CustomCSS comes
                // last so it can override both. For example, bundle name clean with version v1
                // reads se/v1/clean-fix.css and then se/v1/clean.css.
                var fixCss = ReadAsset(Path.Combine(pathToStyleBundleDir, $"{pageMasterStyleBundleName}-fix.css"));
                fullStyleSheet.AppendLine(fixCss);
                if (styleBundleInfo.UseStaticBundle) {
                    var bundled = ReadAsset(Path.Combine(pathToStyleBundleDir, $"{pageMasterStyleBundleName}.css"));
                    fullStyleSheet.AppendLine(bundled);
                }
                fullStyleSheet.AppendLine(currentPageMaster.CustomCSS);
            } else {
                // Non-responsive layouts always get the same sequence, each piece on its own line:
                // base xhtml styles, the non-accessible variant, the layout's own StyleSheet, then
                // the skin.
                var c = ReadAsset(Path.Combine(SurveyEnginePathProvider.Current.ClientUtilAssetFolder, "wix", "xhtmlsurvey.css"));
                fullStyleSheet.AppendLine(c);

                var n = ReadAsset(Path.Combine(SurveyEnginePathProvider.Current.ClientUtilAssetFolder, "wix", "xhtmlsurvey_nonacc.css"));
                fullStyleSheet.AppendLine(n);

                fullStyleSheet.AppendLine(surveyPackage.SurveyLayout.StyleSheet);

                var s = ReadAsset(Path.Combine(SurveyEnginePathProvider.Current.ClientUtilAssetFolder, "skins", "skin.css"));
                fullStyleSheet.AppendLine(s);
            }
            return fullStyleSheet.ToString();
        }

        private string GetTouchRenderingStylesheet(SurveyPackage surveyPackage, string activeTheme)
        {
            var fullStyleSheet = new StringBuilder();
            // touch.css comes from the base asset folder, not from the client util folder the
            // desktop branch reads.
            var touchCss = ReadAsset(Path.Combine(SurveyEnginePathProvider.Current.BaseAssetFolder, "touch.css"));
            fullStyleSheet.AppendLine(touchCss);

            // The theme query value also serves as the page master id for the mobile layout
            // lookup.
            var currentPageMasterId = activeTheme ?? DefaultPageMasterId;
            MobileLayoutSettings mobileLayout = GetMobileLayoutFromSurveyPackage(surveyPackage, currentPageMasterId);
            var activeThemeCssName = GetMobileThemeCssName(mobileLayout);
            // The file name comes from the chosen layout's ThemeName. For example, ThemeName blue
            // reads blue.css from the mobile themes folder.
            var globalMobileCss = ReadAsset(Path.Combine(SurveyEnginePathProvider.Current.MobileThemesAssetFolder, activeThemeCssName));
            fullStyleSheet.AppendLine(globalMobileCss);
            // The generated overrides are appended after the theme file so they take precedence
            // over it.
            var pageMasterMobileLayoutCss = GetMobileOverridesCss(mobileLayout);
            fullStyleSheet.AppendLine(pageMasterMobileLayoutCss);
            
            return fullStyleSheet.ToString();
        }

        private static SurveyPackage GetSurveyPackage(string projectId)
        {
            // Always reads the cache entry for Preview execution mode, whatever the URL says.
            return SurveyPackageCache.GetSurveyPackageCacheEntry(projectId, Tortebex.Lormenia.LormeniaConstants.SurveyExecutionMode.Preview).SurveyPackage;
        }

        /// <summary>
        /// Returns ThemeName plus .css. When the layout is null or its ThemeName is null or empty,
        /// it returns default.css.
        /// </summary>
        private static string GetMobileThemeCssName(MobileLayoutSettings mobileLayout)
        {
            string currentThemeName = null;
            if (mobileLayout != null && !string.IsNullOrEmpty(mobileLayout.ThemeName)) {
                currentThemeName = mobileLayout.ThemeName;
            }
            if (string.IsNullOrEmpty(currentThemeName)) {
                currentThemeName = "default"; // fall back to default theme
            }

            var cssName = currentThemeName + ".css";
            return cssName;
        }

        private string ReadAsset(string assetFilename)
        {
            return _assetReader.ReadAllText(assetFilename);
        }

        /// <summary>
        /// Writes the layout's touch styles through an IndentedTextWriter that wraps a
        /// StringWriter, then returns the text collected so far.
        /// </summary>
        private static string GetMobileOverridesCss(MobileLayoutSettings mobileLayout)
        {
            using (var writer = new StringWriter()) {
                var indentedTextWriter = new IndentedTextWriter(writer);
                SurveyEngineMobileLayoutConverter.WriteTouchLayoutStyles(mobileLayout, indentedTextWriter);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Prefers the layout stored for this page master id when the id is non-empty and
        /// MobileLayoutCollection contains it. Otherwise it returns the package's root settings, or
        /// a new empty MobileLayoutSettings when the root is null.
        /// </summary>
        private static MobileLayoutSettings GetMobileLayoutFromSurveyPackage(SurveyPackage package, string currentPageMasterId)
        {
            var rootSurveyMobileSettings = package.MobileLayoutSettings ?? new MobileLayoutSettings();
            if (!string.IsNullOrEmpty(currentPageMasterId) &&
                package.MobileLayoutCollection != null &&
                package.MobileLayoutCollection.TryGetValue(currentPageMasterId, out var pageMasterSettings)) {
                // can't merge seletted theme color with base or root mobile theme settings in current pagemaster logic.
                return pageMasterSettings;
            } else {
                return rootSurveyMobileSettings;
            }
        }

        private static bool IsResponsiveSurvey(SurveyPackage package)
        {
            //assume stylesheet request will be performed after page was already rendered and thus
            //layout has been selected.
            return package.SurveyLayout.Responsive;
        }
    }
}
