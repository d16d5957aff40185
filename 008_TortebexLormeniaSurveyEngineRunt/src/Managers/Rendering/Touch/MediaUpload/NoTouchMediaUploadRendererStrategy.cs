/*
 * A media strategy that writes nothing for video or audio capture questions, so with it injected
 * these produce no markup through the facade.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.MediaUpload
{
    public class NoTouchMediaUploadRendererStrategy : ITouchMediaUploadRendererStrategy
    {
        public void RenderVideoCaptureQuestion(VideoCaptureQuestion question, IndentedTextWriter w)
        {
        }

        public void RenderAudioCaptureQuestion(AudioCaptureQuestion question, IndentedTextWriter w)
        {
        }
    }
}
