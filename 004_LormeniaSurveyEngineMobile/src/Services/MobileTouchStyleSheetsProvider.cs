/*
 * Collects the stylesheets for a touch page, keyed by id: the generated stylesheet from the
 * injected URL builder under ss__cs, an optional external sheet under ss__ex, and mobile.css from
 * the Wix path under ss_mobile. The ss__cs key matches the insertBefore value in
 * TouchScriptRenderer's YUI config. The method is virtual, so subclasses can change the set.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetsProvider;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class MobileTouchStyleSheetsProvider : ITouchStyleSheetsProvider
    {
        private readonly IRendererPaths _rendererPaths;
        private readonly ITouchStyleSheetUrlBuilder _styleSheetUrlBuilder;

        public MobileTouchStyleSheetsProvider(IRendererPaths rendererPaths, ITouchStyleSheetUrlBuilder styleSheetUrlBuilder)
        {
            _rendererPaths = rendererPaths;
            _styleSheetUrlBuilder = styleSheetUrlBuilder;
        }

        public virtual IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, MobileLayoutSettings layoutSettings, int packageVersion)
        {
            var urls = new Dictionary<string, string>();

            urls.Add("ss__cs", _styleSheetUrlBuilder.GetStyleSheetUrl(requestInfo, layoutSettings, packageVersion));

            // In preview the ss__ex entry is added even without an external URI, with an empty
            // string as its value; outside preview it appears only when a URI is set.
            if (requestInfo.IsPreview || !string.IsNullOrEmpty(layoutSettings.ExternalCssUri))
                urls.Add("ss__ex", layoutSettings.ExternalCssUri ?? string.Empty);

            urls.Add("ss_mobile", _rendererPaths.Wix + "mobile.css");

            return urls;
        }
    }
}
