/*
 * Single entry point for the desktop rendering helpers. It covers script and stylesheet
 * registration, URL versioning and minification, building the YUI init script, default and refused
 * answers, keyboard support, precode display, dynamic questions, image upload, video and audio
 * capture, and the geolocation script. Many of its methods have the same parameter lists as the
 * strategy interfaces beside it (dynamic question, default/refused, keyboard, display precodes,
 * image upload, media capture, geolocation), so one call maps onto one strategy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using VisualElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.VisualElement;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade
{
	public interface IRenderingFacade
	{
		void HandleDynamicQuestion(Action<StringBuffer, string, string, bool> addHiddenInput, string selfClosingTag);
		/// <summary>
		/// Builds the YUI initialisation script from the modules in use, the Wix modules and
		/// options, and the script to run once YUI is ready.
		/// </summary>
		string GetYuiInitScript(List<string> modulesInUse, Dictionary<string, object> wixModules, object wixOptions, string yuiReadyScript, bool includeYui2In3);
		void HandleDefaultAndRefused(List<IDefaultAndRefusedInfo> defaultAndRefusedInfoList, DocumentType documentType);
		void HandleKeyboardSupport(StringBuffer questionAreaBuffer, VisualElement question, string selfClosingTag);
		void HandleDisplayPrecodes(StringBuffer stringBuffer, SurveyInfo surveyInfo, string precode);
		void RegisterYuiScriptReference(bool includeIeNormalizationModules);
		void RegisterWixScriptReference();
		void RegisterDateScriptReference();
		/// <summary>
		/// Each of these takes a resource URL and returns the URL to emit, with the same shape as
		/// the single-method Apply(string url) strategies.
		/// </summary>
		string HandleScriptVersion(string url);
		string HandleScriptMinification(string url);
		string HandleCssVersion(string url);
		IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, SurveyPackageCacheEntry surveyPackageCacheEntry);
		IDictionary<string, string> GetHtmlFormAttributeOverrides();
		/// <summary>
		/// Image upload rendering has two parts: a YUI control written into the ready-script
		/// builder and HTML written into the output builder, and both receive cameraOnly.
		/// </summary>
		bool IsImageUploadYuiControlEnabled(IFormInfo requestInfo);
		void RenderImageUploadYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder, bool cameraOnly);
		void RenderImageUploadHtml(string elementId, string elementValue, string secureImageUrl, StringBuilder bufferout, bool cameraOnly);
		bool IsMediaCaptureSupported();
		void RenderVideoYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder);
		void RenderVideoCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout);
		void RenderAudioYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder);
		void RenderAudioCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout);
		IScriptLinksContainer ScriptLinksContainer { get; }
		bool IsLegacyCapiConsole { get; }
		IRenderingOptions RenderingOptions { get; }

		string GetGeolocationScript(string geolocationNodeId);
	}
}
