/*
 * Returns the stylesheets for a touch page, keyed by name. "ss__cs" always holds the built main
 * stylesheet URL. "ss__ex" is added in preview or when the layout names an external CSS URI. The
 * method is virtual, so derived providers can replace it.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetUrlBuilder;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetsProvider
{
    public class TouchStyleSheetsProvider : ITouchStyleSheetsProvider
    {
        private readonly ITouchStyleSheetUrlBuilder _styleSheetUrlBuilder;

        public TouchStyleSheetsProvider(ITouchStyleSheetUrlBuilder styleSheetUrlBuilder)
        {
            _styleSheetUrlBuilder = styleSheetUrlBuilder;
        }

        public virtual IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, MobileLayoutSettings layoutSettings, int packageVersion)
        {
            var result = new Dictionary<string, string>();

            result.Add("ss__cs", _styleSheetUrlBuilder.GetStyleSheetUrl(requestInfo, layoutSettings, packageVersion));
            if (requestInfo.IsPreview || !string.IsNullOrEmpty(layoutSettings.ExternalCssUri))
            {
                // In preview with no external URI, the entry is still added with an empty string.
                result.Add("ss__ex", layoutSettings.ExternalCssUri ?? string.Empty);
            }

            return result;
        }
    }
}
