/*
 * Adds a client script link for date handling chosen by the current thread's culture. It falls
 * back to the invariant-culture strategy when the culture has no name.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using System.Threading;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DateScriptRegistration
{
    public class CurrentCultureDateScriptRegistrationStrategy : IDateScriptRegistrationStrategy
    {
        private readonly IScriptLinksContainer _scriptLinksContainer;
        private readonly IRendererPaths _rendererPaths;

        public CurrentCultureDateScriptRegistrationStrategy(IScriptLinksContainer scriptLinksContainer, IRendererPaths rendererPaths)
        {
            _scriptLinksContainer = scriptLinksContainer;
            _rendererPaths = rendererPaths;
        }

        public void Register()
        {
            var currentCultureName = Thread.CurrentThread.CurrentCulture.Name;
            if (!string.IsNullOrEmpty(currentCultureName))
            {
                // Example: culture "de-DE" adds "<DefaultClientUtil>datejs/date-de-DE.js". The
                // path prefix comes from IRendererPaths.
                _scriptLinksContainer.Add($"{_rendererPaths.DefaultClientUtil}datejs/date-{currentCultureName}.js");
            }
            else
            {
                // in case the culture name is empty, fall back to the invariant date.js
                new InvariantCultureDateScriptRegistrationStrategy(_scriptLinksContainer, _rendererPaths).Register();
            }
        }
    }
}
