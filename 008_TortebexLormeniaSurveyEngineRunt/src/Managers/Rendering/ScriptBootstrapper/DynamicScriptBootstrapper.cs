/*
 * Builds the YUI startup script as one self-invoking JavaScript function. GetInitScript returns
 * the base class's GetYuiInitScript result only when at least one module is registered, and an
 * empty string otherwise. PrepareYuiInitScript appends to _initScriptBuilder a function that sets
 * the wix module group, optionally mixes in a YUI2-in-3 group, applies the config, and runs the
 * collected ready code inside Y.use. InitScriptStart, InitScriptEnd and EnsureCommonScripts do
 * nothing here.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper
{
    public class DynamicScriptBootstrapper : ScriptBootstrapper
    {

        public DynamicScriptBootstrapper(Kernel kernel, IRendererPaths rendererPaths, IRenderingFacade renderingFacade, IStartupScript currentPageMaster, bool displayDummyErrorMessages, string htmlFormName)
            : base(kernel, rendererPaths, renderingFacade, currentPageMaster, null, displayDummyErrorMessages, htmlFormName, false)
        {
        }

        public override string GetInitScript()
        {
            // An empty module list means there is nothing to load, so no script is emitted at all.
            if (_modulesInUse.Count > 0)
            {
                return GetYuiInitScript();
            }

            return string.Empty;
        }

        protected override void InitScriptStart()
        {
        }

        protected override void InitScriptEnd()
        {
        }

        protected override void PrepareYuiInitScript()
        {
            // Question startup scripts need the node and event modules. The Contains checks keep
            // the module list free of duplicates when a module is already registered.
            if (_questionStartupScripts.Any())
            {
                if (!_modulesInUse.Contains("node")) _modulesInUse.Add("node");
                if (!_modulesInUse.Contains("event")) _modulesInUse.Add("event");
            }

            // The YUI2 group is mixed in only when _includeYui2In3 is set and _isCapi is not.
            // Otherwise placeholder {3} becomes an empty line.
            string yui2Definition = _includeYui2In3 && !_isCapi
                ? string.Format("Y.mix(cfg.groups, {{{0}}});", Tortebex.Framework.UI.UIConstants.YUI2in3GroupDefinition)
                : string.Empty;

            // Doubled braces are literal JavaScript braces for string.Format. {0} is WixModules as
            // JSON, {1} is the module list as a JSON array handed to Y.use, and {2} is the
            // ready-code builder's text, which runs inside the use callback.
            _initScriptBuilder.Append(string.Format(@"
(function() {{
    var Y = YUI.Lormenia.Y,
        cfg = Y.config;
    
    cfg.groups.wix.modules = {0};
    {3}
    
    Y.applyConfig(cfg);
	
    Y.use({1}, function(Y) {{
        {2}
    }});
}}());
"
                , ToJson(WixModules)
                , ToJson(_modulesInUse)
                , _yuiReadyBuilder
                , yui2Definition
            ));
        }

        public override void EnsureCommonScripts()
        {
            //Do nothing.
        }
    }
}
