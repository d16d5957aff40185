/*
 * Gives the touch renderer one entry point for scripts, form attributes, stylesheets and upload or
 * capture markup. Each method passes its arguments straight to one injected collaborator and
 * returns that collaborator's result, so all behaviour comes from the implementations supplied at
 * construction. Swapping an implementation changes the output without changing this class. For
 * example, NoTouchMediaUploadRendererStrategy makes both capture methods write nothing.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.HtmlFormAttributesProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ImageUploader;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.MediaUpload;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ScriptRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetsProvider;
using Tortebex.Lormenia.SurveyEngine.Common;
using AudioCaptureQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.AudioCaptureQuestion;
using VideoCaptureQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.VideoCaptureQuestion;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Facade
{
    public class TouchRenderingFacade : ITouchRenderingFacade
    {
        private readonly IHtmlFormAttributesProvider _htmlFormAttributesProvider;
        private readonly ITouchScriptRenderer _scriptRenderer;
        private readonly ITouchStyleSheetsProvider _styleSheetsProvider;
        private readonly ITouchImageUploadRendererStrategy _touchImageUploadRendererStrategy;
        private readonly ITouchMediaUploadRendererStrategy _touchMediaUploadRendererStrategy;

        /// <summary>
        /// Each collaborator backs one concern. The media strategy serves both the video and the
        /// audio method.
        /// </summary>
        public TouchRenderingFacade(IHtmlFormAttributesProvider htmlFormAttributesProvider, ITouchScriptRenderer scriptRenderer, ITouchStyleSheetsProvider styleSheetsProvider, ITouchImageUploadRendererStrategy touchImageUploadRendererStrategy, ITouchMediaUploadRendererStrategy touchMediaUploadRendererStrategy)
        {
            _htmlFormAttributesProvider = htmlFormAttributesProvider;
            _scriptRenderer = scriptRenderer;
            _styleSheetsProvider = styleSheetsProvider;
            _touchImageUploadRendererStrategy = touchImageUploadRendererStrategy;
            _touchMediaUploadRendererStrategy = touchMediaUploadRendererStrategy;
        }

        public void RenderScript(TextWriter w)
        {
            _scriptRenderer.Render(w);
        }

        public IDictionary<string, string> GetHtmlFormAttributeOverrides()
        {
            return _htmlFormAttributesProvider.GetHtmlFormAttributeOverrides();
        }

        /// <summary>
        /// Arguments go through unchanged. Keys such as "ss__cs" and "ss__ex" come from the
        /// stylesheet provider.
        /// </summary>
        public IDictionary<string, string> GetStyleSheets(IFormInfo requestInfo, MobileLayoutSettings layoutSettings, int packageVersion)
        {
            return _styleSheetsProvider.GetStyleSheets(requestInfo, layoutSettings, packageVersion);
        }

        public void RenderImageUploadHtml(ImageUploadQuestion question, IndentedTextWriter w, TouchRenderingContext context)
        {
            // The thumbnail flag is passed as true, so an uploaded image's preview uses the
            // thumbnail URL rather than the full image URL.
            _touchImageUploadRendererStrategy.RenderHtml(question, w, context, true);
        }

        public void RenderVideoCaptureQuestion(VideoCaptureQuestion question, IndentedTextWriter w)
        {
            _touchMediaUploadRendererStrategy.RenderVideoCaptureQuestion(question, w);
        }

        public void RenderAudioCaptureQuestion(AudioCaptureQuestion question, IndentedTextWriter w)
        {
            _touchMediaUploadRendererStrategy.RenderAudioCaptureQuestion(question, w);
        }
    }
}
