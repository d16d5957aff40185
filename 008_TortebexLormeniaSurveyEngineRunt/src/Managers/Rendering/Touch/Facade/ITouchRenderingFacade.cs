/*
 * Rendering helpers for touch pages. Scripts are written to a TextWriter, and stylesheets are
 * chosen from form info, mobile layout settings and package version. Image upload, video and audio
 * capture questions are written through an IndentedTextWriter. These methods have the same shape
 * as ITouchScriptRenderer, ITouchStyleSheetsProvider and the touch upload strategies, except that
 * image upload here has no useThumbnailForPreview flag.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using VisualElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.VisualElement;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;
using AudioCaptureQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.AudioCaptureQuestion;
using VideoCaptureQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.VideoCaptureQuestion;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Facade
{
	public interface ITouchRenderingFacade
	{
		void RenderScript(TextWriter w);
		IDictionary<string, string> GetHtmlFormAttributeOverrides();
		IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, MobileLayoutSettings layoutSettings, int packageVersion);
		void RenderImageUploadHtml(ImageUploadQuestion question, IndentedTextWriter w, TouchRenderingContext context);
		void RenderVideoCaptureQuestion(VideoCaptureQuestion question, IndentedTextWriter w);
		void RenderAudioCaptureQuestion(AudioCaptureQuestion question, IndentedTextWriter w);
	}
}
