using System;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Arguments for rendering script bootstrapping event
    /// </summary>
    public class RenderingStartupScriptsEventArgs : EventArgs
    {
        /// <summary>
        /// Retrieves object for registering startup scripts (scripts executed on page startup)
        /// </summary>
        public IScriptBootstrapper ScriptBootstrapper { get; private set; }

        /// <summary>
        /// Creates instance of <see cref="RenderingStartupScriptsEventArgs"/>
        /// </summary>
        /// <param name="scriptBootstrapper">Object for registering startup scripts (scripts executed on page startup)</param>
        public RenderingStartupScriptsEventArgs(IScriptBootstrapper scriptBootstrapper)
        {
            // Handlers add startup scripts through this bootstrapper. Those scripts run when the
            // page starts up.
            ScriptBootstrapper = scriptBootstrapper;
        }
    }
}
