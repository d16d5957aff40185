using System;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Arguments for rendering script's link registration event
    /// </summary>
    public class RenderingScriptLinksEventArgs : EventArgs
    {
        /// <summary>
        /// Retrieves object for registering scripts links to be rendered
        /// </summary>
        public IScriptLinksContainer ScriptLinksContainer { get; private set; }

        /// <summary>
        /// Creates instance of <see cref="RenderingScriptLinksEventArgs"/>
        /// </summary>
        /// <param name="scriptLinksContainer">Object for registering scripts links to be rendered</param>
        public RenderingScriptLinksEventArgs(IScriptLinksContainer scriptLinksContainer)
        {
            // This container receives the script links that handlers register for the page being
            // rendered.
            ScriptLinksContainer = scriptLinksContainer;
        }
    }
}
