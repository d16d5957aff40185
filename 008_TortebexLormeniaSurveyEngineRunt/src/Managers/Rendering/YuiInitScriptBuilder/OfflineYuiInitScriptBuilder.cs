/*
 * Builds the inline JavaScript that configures a YUI 3 loader and creates the Wix instance once
 * the requested modules have loaded. The verbatim template is filled by String.Format, so its
 * literal braces are doubled. The module list, the Wix module definitions and the Wix options are
 * inserted as JSON, the ready script is appended inside the callback, and the Wix renderer path is
 * the base of both loader groups.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiInitScriptBuilder
{
    public class OfflineYuiInitScriptBuilder : IYuiInitScriptBuilder
    {
        public virtual string Build(IEnumerable<string> modulesInUse, IDictionary<string, object> wixModules, object wixOptions, string yuiReadyScript, bool includeYui2In3)
        {
            // args starts as the JSON array of module names, and pushing the callback makes
            // use.apply call use(module1, ..., callback), so the Wix instance is created only
            // after loading. In the yui2 group, names matching skin, reset, fonts, grids or base
            // are loaded as CSS, with the path rewritten to the sam skin assets.
            return string.Format(@"
        var args = {0},
            yui3 = YUI({{
                loadErrorFn: showFieldsets,
                groups: {{
                    wix: {{
                        base: '{4}cf_clientutil/wix/',
                        combine: false,
                        modules: {1}
                    }},
                    yui2: {{
                        base: '{4}yui-2in3/',
                        combine: false,
                        patterns: {{
                            'yui2-': {{
                                configFn: function(me) {{
                                    if (/-skin|reset|fonts|grids|base/.test(me.name)) {{
                                        me.type = 'css';
                                        me.path = me.path.replace(/\.js/, '.css');
                                        me.path = me.path.replace(/\/yui2-skin/, '/assets/skins/sam/yui2-skin');
                                    }}
                                }}
                            }}
                        }}
                    }}
                }}
            }});

        args.push( function(Y) {{
            var wix = Y.WixInstance = new Y.Wix( {2} );{3}
        }} );
        yui3.use.apply(yui3, args);
        ",
                              JsonHelper.ToJson(modulesInUse, false),
                              JsonHelper.ToJson(wixModules, false),
                              JsonHelper.ToJson(wixOptions, false),
                              yuiReadyScript,
                              _rendererPaths.Wix
                );
        }

        /// <summary>
        /// Resolved from the service locator when the builder is constructed, so IRendererPaths
        /// must be registered before any instance is created.
        /// </summary>
        readonly IRendererPaths _rendererPaths = ServiceLocator.Locator.GetService<IRendererPaths>();
    }
}
