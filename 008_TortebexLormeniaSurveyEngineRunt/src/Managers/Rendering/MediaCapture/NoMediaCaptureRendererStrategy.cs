/*
 * Media capture strategy that reports capture as unsupported and renders nothing. The four video
 * and audio render methods leave their builders untouched, so nothing is written whether or not
 * the caller checks IsMediaCaptureSupported first.
 */
using System;
using System.Text;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.MediaCapture
{
    public class NoMediaCaptureRendererStrategy : IMediaCaptureRendererStrategy
    {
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
    }
}
