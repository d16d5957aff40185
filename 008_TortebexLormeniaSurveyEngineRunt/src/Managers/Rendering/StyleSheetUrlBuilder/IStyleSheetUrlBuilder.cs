/*
 * Builds one stylesheet URL for a request from its form info, the cached survey package entry and
 * a page master name.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder
{
	public interface IStyleSheetUrlBuilder 
	{
		string GetStyleSheetUrl(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry,
			string pageMasterName);
	}
}
