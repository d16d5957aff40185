/*
 * Adds the culture-neutral date script link. The current-culture strategy also uses it as its
 * fallback.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DateScriptRegistration
{
    public class InvariantCultureDateScriptRegistrationStrategy : IDateScriptRegistrationStrategy
    {
        private readonly IScriptLinksContainer _scriptLinksContainer;
        private readonly IRendererPaths _rendererPaths;

        public InvariantCultureDateScriptRegistrationStrategy(IScriptLinksContainer scriptLinksContainer, IRendererPaths rendererPaths)
        {
            _scriptLinksContainer = scriptLinksContainer;
            _rendererPaths = rendererPaths;
        }

        public void Register()
        {
            // The path is DefaultClientUtil followed by "datejs/date.js", with no separator
            // inserted, so the prefix must supply it.
            _scriptLinksContainer.Add($"{_rendererPaths.DefaultClientUtil}datejs/date.js");
        }
    }
}
