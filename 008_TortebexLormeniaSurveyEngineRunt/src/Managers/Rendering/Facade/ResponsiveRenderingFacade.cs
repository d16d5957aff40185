/*
 * Gathers six injected collaborators behind one rendering interface, covering style sheets, form
 * attribute overrides, media capture support, geolocation script, environment scripts and the
 * script link container. Each method forwards straight to one collaborator, with no caching,
 * checks or combined logic. Behaviour therefore depends entirely on which implementations are
 * passed to the constructor. Swapping a strategy changes that one aspect without touching the
 * others.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.GeolocationNodeRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.HtmlFormAttributesProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.MediaCapture;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetsProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade
{
    public class ResponsiveRenderingFacade : IResponsiveRenderingFacade
    {
        private readonly IScriptLinksContainer _scriptLinksContainer;
        private readonly IStyleSheetsProvider _styleSheetsProvider;
        private readonly IHtmlFormAttributesProvider _htmlFormAttributesProvider;
        private readonly IGeolocationScriptStrategy _geolocationScriptStrategy;
        private readonly IMediaCaptureRendererStrategy _mediaCaptureStrategy;
        private readonly IScriptRegistrationStrategy _scriptRegistrationStrategy;

        /// <summary>
        /// Returns the injected container itself, so links added through it land wherever the
        /// container's owner collects them.
        /// </summary>
        public IScriptLinksContainer ScriptLinksContainer => _scriptLinksContainer;

        /// <summary>
        /// Arguments are stored without null checks, so a null collaborator only fails when its
        /// method is called.
        /// </summary>
        public ResponsiveRenderingFacade(IScriptLinksContainer scriptLinksContainer
                                            , IStyleSheetsProvider styleSheetsProvider
                                            , IHtmlFormAttributesProvider htmlFormAttributesProvider
                                            , IGeolocationScriptStrategy geolocationScriptStrategy
                                            , IMediaCaptureRendererStrategy mediaCaptureStrategy
                                            , IScriptRegistrationStrategy scriptRegistrationStrategy)
        {
            _scriptLinksContainer = scriptLinksContainer;
            _styleSheetsProvider = styleSheetsProvider;
            _htmlFormAttributesProvider = htmlFormAttributesProvider;
            _geolocationScriptStrategy = geolocationScriptStrategy;
            _mediaCaptureStrategy = mediaCaptureStrategy;
            _scriptRegistrationStrategy = scriptRegistrationStrategy;
        }

        /// <summary>
        /// The request, package cache entry and page master name are passed through unchanged.
        /// </summary>
        public IDictionary<String, String> GetStyleSheets(IFormInfo requestInfo
                                                          , SurveyPackageCacheEntry surveyPackageCacheEntry
                                                          , String pageMasterName)
        {
            return _styleSheetsProvider.GetStyleSheets(requestInfo, surveyPackageCacheEntry, pageMasterName);
        }

        public IDictionary<String, String> GetHtmlFormAttributeOverrides()
        {
            return _htmlFormAttributesProvider.GetHtmlFormAttributeOverrides();
        }

        public bool IsMediaCaptureSupported()
        {
            return _mediaCaptureStrategy.IsMediaCaptureSupported();
        }

        public string GetGeolocationScript(String geolocationNodeId)
        {
            return _geolocationScriptStrategy.GetGeolocationScript(geolocationNodeId);
        }

        /// <summary>
        /// Runs the environment's script registration strategy, which may add links to a script
        /// container.
        /// </summary>
        public void RegisterEnvironmentSpecificScripts()
        {
            _scriptRegistrationStrategy.Register();
        }
    }
}
