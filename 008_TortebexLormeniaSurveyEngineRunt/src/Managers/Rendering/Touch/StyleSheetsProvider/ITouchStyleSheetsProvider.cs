/*
 * Returns touch stylesheets as a string dictionary, built from the request's form info, mobile
 * layout settings and package version.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetsProvider
{
	public interface ITouchStyleSheetsProvider
	{
		IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo,MobileLayoutSettings layoutSettings ,int packageVersion);
	}
}
