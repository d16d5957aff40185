/*
 * Turns the base stylesheet URL into a relative "/wix/" URL with "&inline=true" added, and leaves
 * the query unencoded. The raw "&" separators are kept because the URL is used directly and not
 * written into markup.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder
{
    public class InlineStyleSheetUrlBuilder : StyleSheetUrlBuilder
    {
        public InlineStyleSheetUrlBuilder(IRendererPaths rendererPaths) : base(rendererPaths) { }

        protected override bool EncodeParameters
        {
            get { return false; }
        }

        public override string GetStyleSheetUrl(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName)
        {
            // The base URL always has a non-empty query after "stylesheet.aspx?", because pid and
            // other parameters are always added. Appending "&inline=true" therefore adds one more
            // parameter.
            return string.Format("/wix/{0}&inline=true", base.GetStyleSheetUrl(requestInfo, surveyPackageCacheEntry, pageMasterName));
        }
    }
}
