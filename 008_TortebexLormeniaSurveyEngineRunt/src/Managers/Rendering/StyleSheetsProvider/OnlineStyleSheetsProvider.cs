/*
 * Returns one stylesheet entry under "ss__cs", the same key the offline provider uses for the
 * custom sheet. Its value is whatever URL the injected IStyleSheetUrlBuilder builds.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetsProvider
{
    public class OnlineStyleSheetsProvider : IStyleSheetsProvider
    {
        private readonly IStyleSheetUrlBuilder _styleSheetUrlBuilder;

        public OnlineStyleSheetsProvider(IStyleSheetUrlBuilder styleSheetUrlBuilder)
        {
            _styleSheetUrlBuilder = styleSheetUrlBuilder;
        }

        public IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName)
        {
            // All three arguments, including pageMasterName, are passed to the builder unchanged.
            return new Dictionary<string, string>
            {
                { "ss__cs", _styleSheetUrlBuilder.GetStyleSheetUrl(requestInfo, surveyPackageCacheEntry, pageMasterName) }
            };
        }
    }
}
