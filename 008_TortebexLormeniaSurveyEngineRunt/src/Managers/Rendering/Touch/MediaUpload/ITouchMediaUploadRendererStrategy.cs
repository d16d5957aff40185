/*
 * Writes touch video and audio capture markup for SDK capture questions to an IndentedTextWriter.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.MediaUpload
{
	public interface ITouchMediaUploadRendererStrategy
	{
		void RenderVideoCaptureQuestion(VideoCaptureQuestion question, IndentedTextWriter w);
		void RenderAudioCaptureQuestion(AudioCaptureQuestion question, IndentedTextWriter w);
	}
}
