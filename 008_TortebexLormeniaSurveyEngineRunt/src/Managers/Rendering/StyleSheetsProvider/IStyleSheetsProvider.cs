/*
 * Returns a request's stylesheets as a string dictionary, built from form info, the cached survey
 * package entry and a page master name.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetsProvider
{
	public interface IStyleSheetsProvider
	{
		IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName);
	}
}
