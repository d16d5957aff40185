/*
 * Builds a touch stylesheet URL from the request's form info, mobile layout settings and package
 * version.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetUrlBuilder
{
	public interface ITouchStyleSheetUrlBuilder
	{
		string GetStyleSheetUrl(IFormInfo requestInfo, MobileLayoutSettings layoutSettings, int packageVersion);
	}
}
