/*
 * Collects script URLs and writes them as script reference nodes into a shared page-area
 * StringBuffer. Add runs each link through the minification strategy, HTML-encodes the result, and
 * stores it at most once, keeping insertion order. The version strategy is applied only when links
 * are read through GetScripts, so ScriptLinks exposes the stored links without versions. Render
 * appends one node per link to the buffer. Calling Render twice without Clear writes the same
 * nodes twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptMinification;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration
{
    public class ScriptLinksContainer : IScriptLinksContainer
    {
        private readonly StringBuffer _pageAreaBuffer;
        private readonly IScriptMinificationStrategy _scriptMinificationStrategy;
        private readonly IResourceVersionStrategy _resourceVersionStrategy;
        private readonly List<string> _scriptLinks = new List<string>();

        public ScriptLinksContainer(StringBuffer pageAreaBuffer, IScriptMinificationStrategy scriptMinificationStrategy
            , IResourceVersionStrategy resourceVersionStrategy
            )
        {
            _pageAreaBuffer = pageAreaBuffer;
            _scriptMinificationStrategy = scriptMinificationStrategy;
            _resourceVersionStrategy = resourceVersionStrategy;
        }

        public IEnumerable<string> ScriptLinks => _scriptLinks;

        /// <summary>
        /// The Select is deferred, so the version strategy runs again on every enumeration, not
        /// once when a link is added.
        /// </summary>
        public IEnumerable<string> GetScripts()
        {
            return _scriptLinks.Select(AddVersionToResource);
        }

        public string AddVersionToResource(string resourceUrl)
        {
            return _resourceVersionStrategy.Apply(resourceUrl);
        }

        private void RenderScriptReference(string script)
        {
            _pageAreaBuffer.append(HtmlHelper.GetScriptReferenceNode(script));
        }

        public void Clear()
        {
            _scriptLinks.Clear();
        }

        /// <summary>
        /// Links are rendered in the order they were added, each with its version applied.
        /// </summary>
        public void Render()
        {
            foreach (string script in GetScripts())
            {
                RenderScriptReference(script);
            }
        }

        public void Add(string scriptLink)
        {
            // The duplicate check compares the minified, encoded form. Under
            // NoMinificationStrategy, for example, "a-min.js" and "a.js" both become "a.js" and
            // are kept once.
            scriptLink = HttpUtil.HtmlEncode(_scriptMinificationStrategy.Apply(scriptLink));

            // List.Contains does a linear, case-sensitive string comparison, so URLs that differ
            // only in case are both kept.
            if (!_scriptLinks.Contains(scriptLink))
            {
                _scriptLinks.Add(scriptLink);
            }
        }
    }
}
