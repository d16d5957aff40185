/*
 * Implements the rendering facade with no output. Every void member does nothing, and string
 * lookups return an empty string. The URL handlers return their input unchanged, dictionary
 * getters return a fresh empty dictionary, and feature checks report false. Page rendering can
 * still go through the same facade calls while no scripts, styles or capture controls are
 * produced. The only non-empty value it hands out is a new OnlineRenderingOptions. Its script
 * links container is a private no-op that accepts links and keeps none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade
{
    public class NullRenderingFacade : IRenderingFacade
    {
        public void HandleDynamicQuestion(Action<StringBuffer, string, string, bool> addHiddenInput, string selfClosingTag)
        {
        }

        /// <summary>
        /// Returns an empty string rather than null, so a caller that appends or concatenates the
        /// init script adds nothing and needs no null check.
        /// </summary>
        public string GetYuiInitScript(List<string> modulesInUse, Dictionary<string, object> wixModules, object wixOptions, string yuiReadyScript, bool includeYui2In3)
        {
            return string.Empty;
        }

        public void HandleDefaultAndRefused(List<DefaultAndRefused.IDefaultAndRefusedInfo> defaultAndRefusedInfoList, DocumentType documentType)
        {
        }

        public void HandleKeyboardSupport(StringBuffer questionAreaBuffer, VisualElement question, string selfClosingTag)
        {
        }

        public void HandleDisplayPrecodes(StringBuffer stringBuffer, SurveyInfo surveyInfo, string precode)
        {
        }

        public void RegisterYuiScriptReference(bool includeIeNormalizationModules)
        {
        }

        public void RegisterWixScriptReference()
        {
        }

        public void HandleWixModulesPreload(List<string> modules, Action<string> useModule)
        {
        }

        public void RegisterDateScriptReference()
        {
        }

        /// <summary>
        /// The three URL handlers are identity functions: a call with "app.js" returns "app.js", so
        /// no version query or minified name is ever applied.
        /// </summary>
        public string HandleScriptVersion(string url)
        {
            return url;
        }

        public string HandleScriptMinification(string url)
        {
            return url;
        }

        public string HandleCssVersion(string url)
        {
            return url;
        }

        /// <summary>
        /// Stored but never read in this class; it only keeps the interface's getter and setter
        /// working.
        /// </summary>
        public bool IsLegacyCapiConsole { get; set; }

        /// <summary>
        /// Each read builds a new OnlineRenderingOptions, so drag-and-drop and searchable-multi
        /// load-more both report true, and two reads never give the same instance.
        /// </summary>
        public IRenderingOptions RenderingOptions => new OnlineRenderingOptions();

        /// <summary>
        /// Also created anew on every read; since it keeps nothing, discarding earlier instances
        /// loses no links.
        /// </summary>
        public IScriptLinksContainer ScriptLinksContainer => new NullScriptLinksContainer();

        /// <summary>
        /// A new empty dictionary on each call, so entries a caller adds to it never show up in a
        /// later call.
        /// </summary>
        public IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry)
        {
            return new Dictionary<string, string>();
        }

        public string GetGeolocationScript(string geolocationNodeId)
        {
            return string.Empty;
        }

        public IDictionary<string, string> GetHtmlFormAttributeOverrides()
        {
            return new Dictionary<string, string>();
        }

        public bool IsImageUploadYuiControlEnabled(IFormInfo requestInfo)
        {
            return false;
        }

        public void RenderImageUploadYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder, bool cameraOnly)
        {
        }

        public void RenderImageUploadHtml(string elementId, string elementValue, string secureImageUrl, StringBuilder bufferout, bool cameraOnly)
        {
        }

        public bool IsMediaCaptureSupported()
        {
            return false;
        }

        public void RenderVideoYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder)
        {
        }

        public void RenderVideoCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout)
        {
        }

        public void RenderAudioYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder)
        {
        }

        public void RenderAudioCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout)
        {
        }

        /// <summary>
        /// Script link store that keeps nothing: Add and Clear do nothing, both link queries yield
        /// an empty sequence, and Render writes nothing.
        /// </summary>
        private class NullScriptLinksContainer : IScriptLinksContainer
        {
            public IEnumerable<string> ScriptLinks => Enumerable.Empty<string>();

            public void Clear()
            {
            }

            public void Render()
            {
            }

            public void Add(string scriptLink)
            {
            }

            public IEnumerable<string> GetScripts()
            {
                return Enumerable.Empty<string>();
            }

            /// <summary>
            /// Returns the resource URL exactly as given, matching the facade's own identity URL
            /// handlers.
            /// </summary>
            public string AddVersionToResource(string resourceUrl)
            {
                return resourceUrl;
            }
        }
    }
}
