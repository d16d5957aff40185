/*
 * Offline YUI strategy that adds the locally bundled yui3.js and yui2in3.js, both under the Wix
 * renderer path, to the shared container as two separate script links, in that order.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiScriptRegistration
{
    public class OfflineYuiScriptRegistrationStrategy : IYuiScriptRegistrationStrategy
    {
        private readonly IScriptLinksContainer _scriptLinksContainer;
        private readonly IRendererPaths _rendererPaths;

        public OfflineYuiScriptRegistrationStrategy(IScriptLinksContainer scriptLinksContainer, IRendererPaths rendererPaths)
        {
            _scriptLinksContainer = scriptLinksContainer;
            _rendererPaths = rendererPaths;
        }

        public void Register(bool includeIeNormalizationModules)
        {
            _scriptLinksContainer.Add(_rendererPaths.Wix + "yui3.js");
            _scriptLinksContainer.Add(_rendererPaths.Wix + "yui2in3.js");
        }
    }
}
