/*
 * Renders the mobile video and audio capture controls, with one pair of methods per medium. The
 * Html methods write a hidden input, an upload button and, once a value exists, a play preview;
 * the YuiControl methods attach script to those elements. The preview holds a hidden input named
 * element id plus _link whose value is the media URL, and the click handler reads that value to
 * call __ExecCommand with play/?video= or play/?audio=. Media capture is reported as supported in
 * every case.
 */
using System;
using System.IO;
using System.Text;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.MediaCapture;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class MediaCaptureRendererStrategy : IMediaCaptureRendererStrategy
    {
        private readonly IRendererPaths _rendererPaths;

        public MediaCaptureRendererStrategy(IRendererPaths rendererPaths)
        {
            _rendererPaths = rendererPaths;
        }

        public bool IsMediaCaptureSupported()
        {
            return true;
        }

        public void RenderVideoYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder)
        {
            yuiReadyBuilder.AppendLine().AppendFormat("Y.one('#fieldset_{0} > table').addClass('lormenia-table-wide');", elementId);
            // Doubled braces are escapes in the format string and come out as single braces in the
            // JavaScript; the handler binds to every preview container inside the question's
            // fieldset.
            yuiReadyBuilder.AppendLine().AppendFormat(
@"
Y.all('#fieldset_{0} .video-uploader-preview-container').on('click', function(e) {{
            var href = e.currentTarget.one('input').get('value');
            __ExecCommand('play/?video=' + href);
        }});
", elementId);
        }

        public void RenderVideoCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout)
        {
            var preview = string.Empty;
            // A non-empty element value marks the question as answered: it both adds the preview
            // and fills the uploaded class. The preview link uses mediaUrl, while the hidden input
            // keeps elementValue.
            var uploadedClassValue = !string.IsNullOrEmpty(elementValue);
            if (uploadedClassValue)
            {
                preview = string.Format(@"
<div class=""video-uploader-preview"">
    <div class=""video-uploader-preview-container"">
        <div class=""video-play-button""></div>
        <input type=""hidden"" name=""{0}_link"" value=""{1}""/>
        <span>play</span>
    </div>
</div>
", elementId, HttpUtil.HtmlEncode(mediaUrl));
            }

            var videoUploadButtonFilePath = Path.Combine(_rendererPaths.DefaultClientUtil, "fileupload", "video-upload-button.png");
            // Placeholders: {0} element id, {1} encoded value, {2} and {3} the minimum and maximum
            // durations in seconds passed to __VideoUpload, {4} preview markup, {5} button image
            // path, {6} uploaded or empty.
            bufferout.AppendFormat(@"
<div class=""media-uploader {6}"">
	<input id=""{0}"" name=""{0}"" type=""hidden"" value=""{1}"" />
	<img id=""{0}_upload"" src=""{5}"" class=""media-uploader-upload-button"" onclick=""__VideoUpload('{0}', {2}, {3})"" />
    {4}
</div>
", elementId, HttpUtil.HtmlEncode(elementValue), minDurationInSeconds, maxDurationInSeconds, preview, videoUploadButtonFilePath, uploadedClassValue ? "uploaded" : "");
        }

        public void RenderAudioYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder)
        {
            yuiReadyBuilder.AppendLine().AppendFormat("Y.one('#fieldset_{0} > table').addClass('lormenia-table-wide');", elementId);
            // Same handler as for video, except that the command sent is play/?audio=.
            yuiReadyBuilder.AppendLine().AppendFormat(
@"
Y.all('#fieldset_{0} .audio-uploader-preview-container').on('click', function(e) {{
            var href = e.currentTarget.one('input').get('value');
            __ExecCommand('play/?audio=' + href);
        }});
", elementId);
        }

        public void RenderAudioCaptureHtml(string elementId, string elementValue, string mediaUrl, int minDurationInSeconds, int maxDurationInSeconds, StringBuilder bufferout)
        {
            var preview = string.Empty;
            var uploadedClassValue = !string.IsNullOrEmpty(elementValue);
            if (uploadedClassValue)
            {
                preview = string.Format(@"
<div class=""audio-uploader-preview"">
    <div class=""audio-uploader-preview-container"">
        <div class=""audio-play-button""></div>
        <input type=""hidden"" name=""{0}_link"" value=""{1}""/>
        <span>play</span>
    </div>
</div>
", elementId, HttpUtil.HtmlEncode(mediaUrl));
            }

            var audioUploadButtonFilePath = Path.Combine(_rendererPaths.DefaultClientUtil, "fileupload", "audio-upload-button.png");
            // Same layout and placeholders as the video markup, but with __AudioUpload and the
            // audio button image.
            bufferout.AppendFormat(@"
<div class=""media-uploader {6}"">
	<input id=""{0}"" name=""{0}"" type=""hidden"" value=""{1}"" />
	<img id=""{0}_upload"" src=""{5}"" class=""media-uploader-upload-button"" onclick=""__AudioUpload('{0}', {2}, {3})"" />
    {4}
</div>
", elementId, HttpUtil.HtmlEncode(elementValue), minDurationInSeconds, maxDurationInSeconds, preview, audioUploadButtonFilePath, uploadedClassValue ? "uploaded" : "");
        }
    }
}
