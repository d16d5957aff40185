/*
 * Desktop video and audio capture rendering, plus a support check. Each medium has a YUI control
 * written to a ready-script builder and HTML written to an output builder. The HTML step takes the
 * current value, the media URL and minimum and maximum durations in seconds.
 */
using System;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.MediaCapture
{
	public interface IMediaCaptureRendererStrategy
	{
		bool IsMediaCaptureSupported();
		void RenderVideoYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder);
		void RenderVideoCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout);
		void RenderAudioYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder);
		void RenderAudioCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout);
	}
}
