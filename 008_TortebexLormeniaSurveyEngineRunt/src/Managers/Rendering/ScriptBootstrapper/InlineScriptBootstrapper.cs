/*
 * Emits the YUI init script followed directly by the ready code, with no wrapper function around
 * it. GetInitScript returns the base GetYuiInitScript result plus the text of _yuiReadyBuilder,
 * but only when modules are in use; otherwise it returns an empty string. The
 * PrepareYuiInitScript, InitScriptStart and InitScriptEnd hooks are empty. EnsureCommonScripts
 * registers the wix core through AddWixCore.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper
{
    public class InlineScriptBootstrapper : ScriptBootstrapper
    {
        public InlineScriptBootstrapper(Kernel kernel, IRendererPaths rendererPaths, IRenderingFacade renderingFacade, IStartupScript currentPageMaster, bool displayDummyErrorMessages, string htmlFormName)
            : base(kernel, rendererPaths, renderingFacade, currentPageMaster, null, displayDummyErrorMessages, htmlFormName, false)
        {
        }

        public override string GetInitScript()
        {
            if (_modulesInUse.Count > 0)
            {
                // The ready code is appended as plain text after the init script, so it is not
                // scoped inside any Y.use callback.
                return GetYuiInitScript() + _yuiReadyBuilder;
            }

            return string.Empty;
        }

        public override void EnsureCommonScripts()
        {
            AddWixCore();
        }

        protected override void InitScriptStart()
        {
        }

        protected override void PrepareYuiInitScript()
        {
        }

        protected override void InitScriptEnd()
        {
        }

    }
}
