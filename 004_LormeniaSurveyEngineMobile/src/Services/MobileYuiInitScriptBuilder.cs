using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiInitScriptBuilder;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    /// <summary>
    /// Offline YUI init script with a mobile hook added.
    /// </summary>
    public class MobileYuiInitScriptBuilder : OfflineYuiInitScriptBuilder
    {
        public override string Build(IEnumerable<string> modulesInUse, IDictionary<string, object> wixModules, object wixOptions, string yuiReadyScript,
                                     bool includeYui2In3)
        {
            // Appended last, so __InitMobileWix(Y) runs after all of the page's own ready script.
            yuiReadyScript += "\n    __InitMobileWix(Y);\n";

            return base.Build(modulesInUse, wixModules, wixOptions, yuiReadyScript, includeYui2In3);
        }
    }   
}
