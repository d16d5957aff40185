/*
 * Routes each rendering concern of a survey page to its own injected strategy, so whoever builds
 * this object chooses the behavior for each concern. Every method forwards its arguments unchanged
 * to one strategy and returns that strategy's result, with no logic of its own. The strategies and
 * the rendering options are fixed at construction in readonly fields, while IsLegacyCapiConsole
 * stays a freely settable flag. ScriptLinksContainer returns the same injected container on every
 * read.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DateScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DisplayPrecodes;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DynamicQuestion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.GeolocationNodeRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.HtmlFormAttributesProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ImageUploadRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.KeyboardSupport;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.MediaCapture;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptMinification;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetsProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.WixScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiInitScriptBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade
{
    public class RenderingFacade : IRenderingFacade
    {
        /// <summary>
        /// Exposed as is through the ScriptLinksContainer property; the facade itself never adds to
        /// it or reads from it.
        /// </summary>
        private readonly IScriptLinksContainer _scriptLinksContainer;
        private readonly IScriptMinificationStrategy _scriptMinificationStrategy;
        /// <summary>
        /// Scripts and style sheets each get their own version strategy, so one can append a
        /// version while the other leaves URLs alone.
        /// </summary>
        private readonly IResourceVersionStrategy _scriptVersionStrategy;
        private readonly IResourceVersionStrategy _cssVersionStrategy;
        private readonly IDefaultAndRefusedStrategy _defaultAndRefusedStrategy;
        private readonly IKeyboardSupportStrategy _keyboardSupportStrategy;
        private readonly IDisplayPrecodesStrategy _displayPrecodesStrategy;
        private readonly IDateScriptRegistrationStrategy _dateScriptRegistrationStrategy;
        private readonly IYuiScriptRegistrationStrategy _yuiScriptRegistrationStrategy;
        private readonly IWixScriptRegistrationStrategy _wixScriptRegistrationStrategy;
        private readonly IYuiInitScriptBuilder _yuiInitScriptBuilder;
        private readonly IDynamicQuestionStrategy _dynamicQuestionStrategy;
        private readonly IStyleSheetsProvider _styleSheetsProvider;
        /// <summary>
        /// One strategy serves the enablement check and both image upload rendering calls.
        /// </summary>
        private readonly IImageUploadRendererStrategy _imageUploadRendererStrategy;
        private readonly IHtmlFormAttributesProvider _htmlFormAttributesProvider;
        private readonly IGeolocationScriptStrategy _geolocationScriptStrategy;
        /// <summary>
        /// One strategy answers both the support check and all video and audio rendering calls.
        /// </summary>
        private readonly IMediaCaptureRendererStrategy _mediaCaptureStrategy;
        /// <summary>
        /// Plain settable flag; nothing in this class reads it.
        /// </summary>
        public bool IsLegacyCapiConsole { get; set; }
        /// <summary>
        /// Set only by the constructor and never replaced afterwards.
        /// </summary>
        public IRenderingOptions RenderingOptions { get; private set; }
        public IScriptLinksContainer ScriptLinksContainer => _scriptLinksContainer;

        /// <summary>
        /// Both version strategies share one interface type, so only their position tells them
        /// apart: the third argument versions scripts and the fourth versions CSS. Swapping them
        /// still compiles, but each kind of resource is then versioned by the other's strategy.
        /// </summary>
        public RenderingFacade(IScriptLinksContainer scriptLinksContainer,
                               IScriptMinificationStrategy scriptMinificationStrategy,
                               IResourceVersionStrategy scriptVersionStrategy,
                               IResourceVersionStrategy cssVersionStrategy,
                               IDefaultAndRefusedStrategy defaultAndRefusedStrategy,
                               IKeyboardSupportStrategy keyboardSupportStrategy,
                               IDisplayPrecodesStrategy displayPrecodesStrategy,
                               IDateScriptRegistrationStrategy dateScriptRegistrationStrategy,
                               IYuiScriptRegistrationStrategy yuiScriptRegistrationStrategy,
                               IWixScriptRegistrationStrategy wixScriptRegistrationStrategy,
                               IYuiInitScriptBuilder yuiInitScriptBuilder,
                               IDynamicQuestionStrategy dynamicQuestionStrategy,
                               IStyleSheetsProvider styleSheetsProvider,
                               IImageUploadRendererStrategy imageUploadRendererStrategy,
                               IHtmlFormAttributesProvider htmlFormAttributesProvider,
                               IGeolocationScriptStrategy geolocationScriptStrategy,
                               IMediaCaptureRendererStrategy mediaCaptureStrategy,
                               IRenderingOptions options
                               )
        {
            _scriptLinksContainer = scriptLinksContainer;
            _scriptMinificationStrategy = scriptMinificationStrategy;
            _scriptVersionStrategy = scriptVersionStrategy;
            _cssVersionStrategy = cssVersionStrategy;
            _defaultAndRefusedStrategy = defaultAndRefusedStrategy;
            _keyboardSupportStrategy = keyboardSupportStrategy;
            _displayPrecodesStrategy = displayPrecodesStrategy;
            _dateScriptRegistrationStrategy = dateScriptRegistrationStrategy;
            _yuiScriptRegistrationStrategy = yuiScriptRegistrationStrategy;
            _wixScriptRegistrationStrategy = wixScriptRegistrationStrategy;
            _yuiInitScriptBuilder = yuiInitScriptBuilder;
            _dynamicQuestionStrategy = dynamicQuestionStrategy;
            _styleSheetsProvider = styleSheetsProvider;
            _imageUploadRendererStrategy = imageUploadRendererStrategy;
            _htmlFormAttributesProvider = htmlFormAttributesProvider;
            _geolocationScriptStrategy = geolocationScriptStrategy;
            _mediaCaptureStrategy = mediaCaptureStrategy;
            RenderingOptions = options;
        }

        /// <summary>
        /// When a URL is both minified and versioned, the caller picks the order of the two calls.
        /// HandleVersionStrategy leaves any URL that already contains '?' unversioned, so a query
        /// added by the first step blocks the version.
        /// </summary>
        public string HandleScriptMinification(string url)
        {
            return _scriptMinificationStrategy.Apply(url);
        }

        public string HandleScriptVersion(string url)
        {
            return _scriptVersionStrategy.Apply(url);
        }

        /// <summary>
        /// Uses the CSS version strategy, the fourth constructor argument, not the script one.
        /// </summary>
        public string HandleCssVersion(string url)
        {
            return _cssVersionStrategy.Apply(url);
        }

        /// <summary>
        /// The strategy gets the caller's own list object, so any change it makes to the list is
        /// visible to the caller afterwards.
        /// </summary>
        public void HandleDefaultAndRefused(List<DefaultAndRefused.IDefaultAndRefusedInfo> defaultAndRefusedInfoList, DocumentType documentType)
        {
            _defaultAndRefusedStrategy.Apply(defaultAndRefusedInfoList, documentType);
        }

        /// <summary>
        /// Passes the caller's buffer through. With HandleKeyboardSupportStrategy one hidden __type
        /// input is appended to it; with NoKeyboardSupportStrategy nothing is.
        /// </summary>
        public void HandleKeyboardSupport(StringBuffer questionAreaBuffer, VisualElement question, string selfClosingTag)
        {
            _keyboardSupportStrategy.Apply(questionAreaBuffer, question, selfClosingTag);
        }

        public void HandleDisplayPrecodes(StringBuffer stringBuffer, SurveyInfo surveyInfo, string precode)
        {
            _displayPrecodesStrategy.Apply(stringBuffer, surveyInfo, precode);
        }

        public void RegisterDateScriptReference()
        {
            _dateScriptRegistrationStrategy.Register();
        }

        /// <summary>
        /// The flag is passed through unchanged; what it selects is decided by the YUI registration
        /// strategy.
        /// </summary>
        public void RegisterYuiScriptReference(bool includeIeNormalizationModules)
        {
            _yuiScriptRegistrationStrategy.Register(includeIeNormalizationModules);
        }

        public void RegisterWixScriptReference()
        {
            _wixScriptRegistrationStrategy.Register();
        }

        /// <summary>
        /// All five arguments reach the builder in the same order, and its string is returned as
        /// is.
        /// </summary>
        public string GetYuiInitScript(List<string> modulesInUse, Dictionary<string, object> wixModules, object wixOptions, string yuiReadyScript, bool includeYui2In3)
        {
            return _yuiInitScriptBuilder.Build(modulesInUse, wixModules, wixOptions, yuiReadyScript, includeYui2In3);
        }

        /// <summary>
        /// The hidden-input callback is handed to the strategy, which decides whether and how often
        /// to call it.
        /// </summary>
        public void HandleDynamicQuestion(Action<StringBuffer, string, string, bool> addHiddenInput, string selfClosingTag)
        {
            _dynamicQuestionStrategy.Apply(addHiddenInput, selfClosingTag);
        }

        /// <summary>
        /// Always passes null as the provider's third argument, so callers of the facade cannot set
        /// that value.
        /// </summary>
        public IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry)
        {
            return _styleSheetsProvider.GetStyleSheets(requestInfo, surveyPackageCacheEntry, null);
        }

        /// <summary>
        /// With EmptyHtmlFormAttributesProvider this is a new empty dictionary on each call.
        /// </summary>
        public IDictionary<string, string> GetHtmlFormAttributeOverrides()
        {
            return _htmlFormAttributesProvider.GetHtmlFormAttributeOverrides();
        }

        /// <summary>
        /// With ImageUploadRendererStrategy this is true exactly when the request's Uri is not
        /// null.
        /// </summary>
        public bool IsImageUploadYuiControlEnabled(IFormInfo requestInfo)
        {
            return _imageUploadRendererStrategy.IsImageUploadYuiControlEnabled(requestInfo);
        }

        /// <summary>
        /// The script and the markup come from separate calls on the same strategy. With
        /// ImageUploadRendererStrategy the script finds its nodes by the ids RenderImageUploadHtml
        /// writes, so a page needs both calls with the same element id.
        /// </summary>
        public void RenderImageUploadYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder, bool cameraOnly)
        {
            _imageUploadRendererStrategy.RenderYuiControl(baseUri, elementId, currentFieldsetId, yuiReadyBuilder, cameraOnly);
        }

        public void RenderImageUploadHtml(string elementId, string elementValue, string secureImageUrl, StringBuilder bufferout, bool cameraOnly)
        {
            _imageUploadRendererStrategy.RenderHtml(elementId, elementValue, secureImageUrl, bufferout, cameraOnly);
        }

        /// <summary>
        /// With NoMediaCaptureRendererStrategy this is false, and the four render calls below write
        /// nothing.
        /// </summary>
        public bool IsMediaCaptureSupported()
        {
            return _mediaCaptureStrategy.IsMediaCaptureSupported();
        }

        public void RenderVideoYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder)
        {
            _mediaCaptureStrategy.RenderVideoYuiControl(baseUri, elementId, currentFieldsetId, yuiReadyBuilder);
        }

        /// <summary>
        /// The duration limits are passed through unchecked; any range rule for them lies with the
        /// strategy.
        /// </summary>
        public void RenderVideoCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout)
        {
            _mediaCaptureStrategy.RenderVideoCaptureHtml(elementId, elementValue, mediaUrl, minDurationInSeconds, maxDurationInSeconds, bufferout);
        }

        public void RenderAudioYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder)
        {
            _mediaCaptureStrategy.RenderAudioYuiControl(baseUri, elementId, currentFieldsetId, yuiReadyBuilder);
        }

        public void RenderAudioCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout)
        {
            _mediaCaptureStrategy.RenderAudioCaptureHtml(elementId, elementValue, mediaUrl, minDurationInSeconds, maxDurationInSeconds, bufferout);
        }

        /// <summary>
        /// With GeolocationScriptStrategy the id is inserted into a getElementById call inside the
        /// returned script.
        /// </summary>
        public string GetGeolocationScript(string geolocationNodeId)
        {
            return _geolocationScriptStrategy.GetGeolocationScript(geolocationNodeId);
        }
    }
}
