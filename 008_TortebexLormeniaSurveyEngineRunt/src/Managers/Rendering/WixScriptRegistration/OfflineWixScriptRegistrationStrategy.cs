/*
 * Offline script strategy whose Register adds two script links to the shared container:
 * autocompletelist-base.js under the default web scripts path, then wix.js under the Wix path.
 * Register is virtual and the dependencies are protected, so a subclass can extend the list.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.WixScriptRegistration
{
	public class OfflineWixScriptRegistrationStrategy : IWixScriptRegistrationStrategy
	{
		protected readonly IScriptLinksContainer ScriptLinksContainer;
		protected readonly IRendererPaths RendererPaths;

		public OfflineWixScriptRegistrationStrategy(IScriptLinksContainer scriptLinksContainer, IRendererPaths rendererPaths)
		{
			ScriptLinksContainer = scriptLinksContainer;
			RendererPaths = rendererPaths;
		}

		public virtual void Register()
		{
            ScriptLinksContainer.Add(RendererPaths.DefaultScriptsWeb + "autocompletelist-base.js");
            ScriptLinksContainer.Add(RendererPaths.Wix + "wix.js");
		}
	}
}
