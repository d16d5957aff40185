/*
 * Writes the client script block for touch pages. Render emits three parts in order: a script tag
 * loading the YUI core modules through combo.aspx, an inline script defining YUI_config with
 * module groups for file upload, survey widgets and patches, and a script tag for touch-min.js.
 * Each asset URL passes through FixScriptUrl. In debug builds that switches to unminified files
 * and a fresh cache-busting value; otherwise it stamps the build number.
 */
using System;
using System.IO;
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ScriptRenderer
{
    public class OnlineTouchScriptRenderer : ITouchScriptRenderer
    {
        /// <summary>
        /// Forms the path prefix of each combo module, e.g. "get/get-min.js" becomes
        /// "3.8.0/build/get/get-min.js".
        /// </summary>
        private const string Yui3Version = "3.8.0";

        private string GetYuiScriptReference()
        {
            var modules = new[]
            {
                "yui-core/yui-core-min.js",
                "features/features-min.js",
                "get/get-min.js",
                "loader/loader-min.js"
            };
            // Module paths are joined with "&" after "combo.aspx?". In debug, FixScriptUrl strips
            // "-min" from every module path in the result.
            return HtmlHelper.GetScriptReferenceNode(
                FixScriptUrl(
                    string.Format("combo.aspx?{0}", String.Join("&", modules.Select(GetYuiModuleUrl)))));
        }

        private string GetTouchScriptReference()
        {
            return HtmlHelper.GetScriptReferenceNode(FixScriptUrl("/cf_clientutil/mobile/touch-min.js?v={v}"));
        }

        private string GetYuiInitScript()
        {
            // Doubled braces are literal braces for string.Format, and {0} to {13} are filled in
            // order below. insertBefore names 'ss__cs', the same name as the main stylesheet key
            // in TouchStyleSheetsProvider.
            string yuiInitScriptFormat = @"
<script type=""text/javascript"">
YUI_config = {{
    ignore: ['selector-css2'],
    insertBefore: 'ss__cs',
    filter: '{0}',
    comboBase: 'combo.aspx?',
    combine: true,
    allowRollup: false,
    throwFail: true,
    groups: {{
        'file-upload': {{
            base: '/cf_clientutil/fileupload/',
            modules: {{
                'load-image': {{
                    async: false,
                    path: '{1}',
                    requires: []
                }},
                'file-uploader': {{
                    path: '{2}',
                    requires: ['load-image']
                }}
            }}
        }},
        wix: {{
            combine: false,
            modules: {{
                'auto-sum': {{
                    fullpath: '{3}',
                    requires: ['node-style', 'node-screen', 'auto-sum-css']
                }},
                'auto-sum-css': {{
                    type: 'css',
                    fullpath: '{4}',
                }},
                'images-in-answers': {{
                    fullpath: '{5}',
                    requires: ['node-style', 'node-screen', 'images-in-answers-css']
                }},
                'images-in-answers-css': {{
                    type: 'css',
                    fullpath: '{6}',
                }},
                'hierarchy-dropdown-base': {{
                    fullpath: '{7}',
                    requires: ['handlebars', 'jsonp', 'io-base', 'json', 'array-extras', 'escape', 'plugin', 'base', 'node-pluginhost']
                }},
                'auto-submit': {{
                    fullpath: '{8}'
                }},
                'horizontal-rating-scale': {{
                    fullpath: '{9}'
                }},
                'horizontal-rating-scale-grid': {{
                    fullpath: '{10}'
                }},
                'smart-banner': {{
                    fullpath: '{11}',
                    requires: ['smart-banner-css', 'jsonp', 'template-micro', 'node']
                }},
                'smart-banner-css': {{
                    type: 'css',
                    fullpath: '{12}'
                }}
            }}
        }},
        patches: {{
            combine: false,
            modules: {{
                'ms-touch-fix': {{
                    fullpath: '{13}',
                    condition: {{
                        name: 'ms-touch-fix',
                        trigger: 'event-move',
                        test: function () {{ return (window.navigator && 'msPointerEnabled' in window.navigator); }}
                    }}
                }}
            }}
        }}
    }}
}};
</script>
";
            // {0} is "RAW" in debug and empty otherwise. {1} and {2} are bare file names resolved
            // against the file-upload group's base path.
            string yuiInitScript = string.Format(yuiInitScriptFormat
                                , new DebugInfo().IsDebug ? "RAW" : ""   // 0
                                , FixScriptUrl("load-image-min.js")
                                , FixScriptUrl("file-uploader-min.js")
                                , FixScriptUrl("/cf_clientutil/mobile/autosum/autosum-min.js?v={v}")
                                , FixScriptUrl("/cf_clientutil/mobile/autosum/autosum.css?v={v}")
                                , FixScriptUrl("/cf_clientutil/mobile/images-in-answers/images-in-answers-min.js?v={v}")
                                , FixScriptUrl("/cf_clientutil/mobile/images-in-answers/images-in-answers.css?v={v}")
                                , FixScriptUrl("/cf_clientutil/wix/hierarchy-dropdown-base-min.js?v={v}")
                                , FixScriptUrl("/cf_clientutil/mobile/auto-submit-min.js?v={v}")
                                , FixScriptUrl("/cf_clientutil/wix/horizontal-rating-scale-min.js?v={v}")
                                , FixScriptUrl("/cf_clientutil/wix/horizontal-rating-scale-grid-min.js?v={v}")
                                , FixScriptUrl("/cf_clientutil/wix/smart-banner/smart-banner-min.js?v={v}")
                                , FixScriptUrl("/cf_clientutil/wix/smart-banner/smart-banner.css?v={v}")
                                , FixScriptUrl("/cf_clientutil/mobile/ms-touch-fix.js?v={v}")   // 13
                );
            return yuiInitScript;
        }

        /// <summary>
        /// In debug, every "-min" is removed and {v} becomes a new GUID on each call, so each asset
        /// gets its own value. Example: "/cf_clientutil/mobile/touch-min.js?v={v}" becomes
        /// "/cf_clientutil/mobile/touch.js?v=&lt;new guid&gt;". Otherwise only {v} is replaced,
        /// with LormeniaCfgSettings.Build. URLs without {v} change only by the "-min" removal.
        /// </summary>
        private string FixScriptUrl(string url)
        {
            string packageVersion = LormeniaCfgSettings.Build;
            if (new DebugInfo().IsDebug)
            {
                url = url.Replace("-min", string.Empty);
                packageVersion = Guid.NewGuid().ToString();
            }

            url = url.Replace("{v}", packageVersion);
            return url;
        }

        private string GetYuiModuleUrl(string module)
        {
            return string.Format("{0}/build/{1}", Yui3Version, module);
        }

        /// <summary>
        /// The config is written after the YUI seed and before touch-min.js, so it is in place when
        /// the touch script runs.
        /// </summary>
        public void Render(TextWriter w)
        {
            w.WriteLine(GetYuiScriptReference());
            w.WriteLine(GetYuiInitScript());
            w.WriteLine(GetTouchScriptReference());
        }
    }
}
