/*
 * Decorates the offline stylesheets provider for mobile: it takes the dictionary the offline
 * provider returns and adds mobile.css from the Wix path under the ss_mobile key, the same key the
 * touch provider uses.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetsProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using SurveyPackageCacheEntry = Tortebex.Lormenia.SurveyEngine.Runtime.Support.SurveyPackageCacheEntry;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class StyleSheetsProvider : IStyleSheetsProvider
    {
        private readonly IRendererPaths _rendererPaths;
        private readonly IStyleSheetsProvider _offlineStyleSheetsProvider;
        public const string MobileStylesheetKey = "ss_mobile";

        public StyleSheetsProvider(IRendererPaths rendererPaths,IStyleSheetsProvider offlineStyleSheetsProvider)
        {
            _rendererPaths = rendererPaths;
            _offlineStyleSheetsProvider = offlineStyleSheetsProvider;
        }

        public IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName)
        {
            var urls = _offlineStyleSheetsProvider.GetStyleSheets(requestInfo, surveyPackageCacheEntry, pageMasterName);

            // This adds to the dictionary the offline provider returned, and Add throws if that
            // dictionary already has an ss_mobile key.
            urls.Add(MobileStylesheetKey, _rendererPaths.Wix + "mobile.css");
            
            return urls;
        }
    }
}
