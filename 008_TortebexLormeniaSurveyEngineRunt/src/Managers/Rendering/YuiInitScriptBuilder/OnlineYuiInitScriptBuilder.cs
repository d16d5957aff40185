/*
 * Builds the same kind of YUI 3 loader bootstrap as the offline builder, but for online use. The
 * Wix group loads from the root-relative /cf_clientutil/wix/ path, and a patches group adds a
 * versioned ms-touch-fix module.
 */
using System;
using System.Collections.Generic;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion;
using Tortebex.Framework.UI;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiInitScriptBuilder
{
    public class OnlineYuiInitScriptBuilder : IYuiInitScriptBuilder
    {
        /// <summary>
        /// Applied to the ms-touch-fix path, the only URL in the template that passes through it.
        /// </summary>
        private readonly IResourceVersionStrategy _resourceVersionStrategy;

        public OnlineYuiInitScriptBuilder(IResourceVersionStrategy resourceVersionStrategy)
        {
            _resourceVersionStrategy = resourceVersionStrategy;
        }

        public string Build(IEnumerable<string> modulesInUse, IDictionary<string, object> wixModules, object wixOptions, string yuiReadyScript, bool includeYui2In3)
        {
		    var msTouchFixPath = _resourceVersionStrategy.Apply("/cf_clientutil/mobile/ms-touch-fix.js");

            // With includeYui2In3 set, the shared YUI2in3 group definition is appended after the
            // patches group with a leading comma; otherwise placeholder 3 is empty and the groups
            // object ends at patches.
            var yui2In3Module = includeYui2In3 ? String.Format(",\n{0}", UIConstants.YUI2in3GroupDefinition) : String.Empty;

		    // The ms-touch-fix module is loaded only when a module requests event-move and the
		    // browser's navigator has msPointerEnabled. The callback pushed onto args creates
		    // Y.WixInstance after all modules have loaded.
		    return String.Format(@"
        var args = {0},
            yui3 = YUI({{
                loadErrorFn: showFieldsets,
                groups: {{
                    wix: {{
                        base: '/cf_clientutil/wix/',
                        combine: false,
                        modules: {1}
                    }},
                    patches: {{
                        combine: false,
                        modules: {{
                            'ms-touch-fix': {{
                                fullpath: '{2}',
                                condition: {{
                                    name: 'ms-touch-fix',
                                    trigger: 'event-move',
                                    test: function () {{ return (window.navigator && 'msPointerEnabled' in window.navigator); }}
                                }}
                            }}
                        }}
                    }}{3}
                }}
            }});

        args.push( function(Y) {{
            var wix = Y.WixInstance = new Y.Wix( {4} );{5}
        }} );
        
        yui3.use.apply(yui3, args);

        ",
                          JsonHelper.ToJson(modulesInUse, false),
                          JsonHelper.ToJson(wixModules, false), 
                          msTouchFixPath,
                          yui2In3Module,
                          JsonHelper.ToJson(wixOptions, false),
                          yuiReadyScript
            );
	    }
    }
}
