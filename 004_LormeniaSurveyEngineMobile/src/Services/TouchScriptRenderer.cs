/*
 * Writes the script tags a touch page needs: an inline YUI_config block, then references to the
 * YUI loader, touch.js and mobile.js, all under the Wix path resolved from the service locator.
 */
using System.IO;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ScriptRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class TouchScriptRenderer : ITouchScriptRenderer
    {
        private readonly IRendererPaths _rendererPaths = ServiceLocator.Locator.GetService<IRendererPaths>();

        public void Render(TextWriter w)
        {
            // YUI_config is written before yui-min.js loads so YUI picks it up; insertBefore
            // ss__cs places loaded CSS ahead of that stylesheet, and combine false fetches each
            // module separately from yui3-touch.
            string scriptLoader = string.Format(
@"<script type=""text/javascript"">
YUI_config = {{
    insertBefore: 'ss__cs',
    combine: false,
    base: '{0}yui3-touch/'    
}};
</script>", _rendererPaths.Wix);

            w.WriteLine(scriptLoader);
            w.WriteLine(HtmlHelper.GetScriptReferenceNode(string.Format("{0}yui3-touch/yui/yui-min.js", _rendererPaths.Wix)));
            w.WriteLine(HtmlHelper.GetScriptReferenceNode(_rendererPaths.Wix + "touch.js"));
            w.WriteLine(HtmlHelper.GetScriptReferenceNode(_rendererPaths.Wix + "mobile.js"));
        }
    }
}
