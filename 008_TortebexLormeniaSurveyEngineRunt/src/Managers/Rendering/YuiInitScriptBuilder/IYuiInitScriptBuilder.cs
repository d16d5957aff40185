/*
 * Declares a builder that combines modules in use, a module map, options, a ready script and a
 * flag into one script string.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiInitScriptBuilder
{
    using System.Collections.Generic;

    public interface IYuiInitScriptBuilder
    {
        string Build(IEnumerable<string> modulesInUse, IDictionary<string, object> wixModules, object wixOptions,
                    string yuiReadyScript, bool includeYui2In3);
    }
}
