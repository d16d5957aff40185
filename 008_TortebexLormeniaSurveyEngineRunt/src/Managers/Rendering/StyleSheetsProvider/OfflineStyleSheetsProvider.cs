/*
 * Lists the four stylesheets an offline page needs, keyed by fixed ids: the base xhtmlsurvey
 * sheet, an accessible or non-accessible extra sheet, the project's cached custom sheet, and the
 * skin sheet. The version strategy is applied to the base, extra and skin paths. The custom sheet
 * path comes straight from the offline URL builder, which already puts the package version in the
 * file name. pageMasterName is not used here.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetsProvider
{
    public class OfflineStyleSheetsProvider : IStyleSheetsProvider
    {
        private readonly IRendererPaths _rendererPaths;
        private readonly IResourceVersionStrategy _cssVersionStrategy;
        private readonly IOfflineStyleSheetUrlBuilder _offlineStyleSheetUrlBuilder;

        public OfflineStyleSheetsProvider(IRendererPaths rendererPaths, IResourceVersionStrategy cssVersionStrategy, IOfflineStyleSheetUrlBuilder offlineStyleSheetUrlBuilder)
        {
            _rendererPaths = rendererPaths;
            _cssVersionStrategy = cssVersionStrategy;
            _offlineStyleSheetUrlBuilder = offlineStyleSheetUrlBuilder;
        }

        /// <summary>
        /// The method is virtual so subclasses can change the set. The four keys are distinct, so
        /// the Add calls cannot collide.
        /// </summary>
        public virtual IDictionary<string,string> GetStyleSheets(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName)
        {
            Dictionary<string, string> styleSheets = new Dictionary<string, string>();

            string basicStyleSheetPath = _cssVersionStrategy.Apply(string.Format(@"{0}xhtmlsurvey.css", _rendererPaths.Behaviors));
            styleSheets.Add("ss__xs", basicStyleSheetPath);

            // Accessible rendering gives "xhtmlsurvey_acc.css"; otherwise the file is
            // "xhtmlsurvey_nonacc.css".
            var fileset = _cssVersionStrategy.Apply(string.Format(@"{0}xhtmlsurvey_{1}acc.css", _rendererPaths.Behaviors, requestInfo.UseAccessibleRendering ? string.Empty : "non"));
            styleSheets.Add("ss__xs__extra", fileset);

            // With CapiStyleSheetUrlBuilder, this gives a path such as the Wix path followed by
            // "StylesheetCache\p1v3.css".
            var customStyleSheetUrl = _offlineStyleSheetUrlBuilder.GetStyleSheetFullPath(requestInfo.ProjectId,
                requestInfo.SurveyExecutionMode, surveyPackageCacheEntry.SurveyPackage.Version);
            styleSheets.Add("ss__cs", customStyleSheetUrl);

            string skinStyleSheetPath = _cssVersionStrategy.Apply(string.Format(@"{0}skin.css", _rendererPaths.Skins));
            styleSheets.Add("ss__skin", skinStyleSheetPath);

            return styleSheets;
        }
    }
}
