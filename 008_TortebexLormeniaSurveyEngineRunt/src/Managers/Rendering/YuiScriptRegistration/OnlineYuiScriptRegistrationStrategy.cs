/*
 * Online YUI strategy that requests a fixed set of YUI 3 core modules through one combo URL rather
 * than one script link per file, adding two IE-specific modules when asked.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiScriptRegistration
{
    public class OnlineYuiScriptRegistrationStrategy : IYuiScriptRegistrationStrategy
    {
        private readonly IScriptLinksContainer _scriptLinksContainer;
        private const string YuiVersion = "3.14.1";

        public OnlineYuiScriptRegistrationStrategy(IScriptLinksContainer scriptLinksContainer)
        {
            _scriptLinksContainer = scriptLinksContainer;
        }

        public void Register(bool includeIeNormalizationModules)
        {
            // The order of this list is the order of the files in the combo query.
            var yuiModules = new List<string>
            {
                "/yui/yui-min.js",
                "/oop/oop-min.js",
                "/event-custom-base/event-custom-base-min.js",
                "/dom-core/dom-core-min.js",
                "/dom-base/dom-base-min.js",
                "/selector-native/selector-native-min.js",
                "/selector/selector-min.js",
                "/node-core/node-core-min.js",
                "/node-base/node-base-min.js",
                "/event-base/event-base-min.js",
            };

            if (includeIeNormalizationModules)
            {
                yuiModules.AddRange(new List<string>
                {
                    "/dom-style-ie/dom-style-ie-min.js",
                    "/event-base-ie/event-base-ie-min.js"
                });
            }

            // Each module path is joined with &{0}, and the format puts YuiVersion in every {0};
            // e.g. the first two give combo.aspx?3.14.1/yui/yui-min.js&3.14.1/oop/oop-min.js,
            // registered as a single script link.
            _scriptLinksContainer.Add(
                string.Format(
                    "combo.aspx?{0}" + string.Join("&{0}", yuiModules.ToArray()),
                    YuiVersion
                ));
        }

    }
}
