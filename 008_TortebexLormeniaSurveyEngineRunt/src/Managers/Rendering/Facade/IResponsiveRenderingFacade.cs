/*
 * Narrower facade for responsive pages. It provides stylesheets, form attribute overrides, the
 * media capture support check, script links, the geolocation script, and registration of
 * environment-specific scripts. Unlike the desktop facade, its GetStyleSheets also takes a page
 * master name.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade
{
	public interface IResponsiveRenderingFacade
	{
		IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo,SurveyPackageCacheEntry surveyPackageCacheEntry, string pageMasterName);
		IDictionary<string, string> GetHtmlFormAttributeOverrides();
		bool IsMediaCaptureSupported();
		IScriptLinksContainer ScriptLinksContainer { get; }

		string GetGeolocationScript(string geolocationNodeId);
		void RegisterEnvironmentSpecificScripts();
	}
}
