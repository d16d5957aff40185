/*
 * Writes the touch markup for video and audio capture questions, which is identical apart from the
 * button image. Each question gets a media-uploader div that holds a hidden input, named and
 * identified by the question id and written without a value, and an upload button image whose id
 * is the question id plus _upload.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.MediaUpload;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class TouchMediaUploadRendererStrategy : ITouchMediaUploadRendererStrategy
    {
        private readonly IRendererPaths _rendererPaths;

        public TouchMediaUploadRendererStrategy(IRendererPaths rendererPaths)
        {
            _rendererPaths = rendererPaths;
        }

        public void RenderVideoCaptureQuestion(VideoCaptureQuestion question, IndentedTextWriter w)
        {
            w.WriteLine("<div class=\"media-uploader\">");

            w.WriteLine("<input type=\"hidden\" name=\"{0}\" id=\"{0}\" />",
                         question.QuestionId);

            // The image path is DefaultClientUtil concatenated directly with fileupload/, so that
            // path must end in a separator; the non-touch strategies use Path.Combine instead.
            w.WriteLine(
                "<img src=\"{1}fileupload/video-upload-button.png\" class=\"media-uploader-upload-button\" id=\"{0}_upload\" />",
                question.QuestionId, _rendererPaths.DefaultClientUtil);

            w.WriteLine("</div>");
        }

        public void RenderAudioCaptureQuestion(AudioCaptureQuestion question, IndentedTextWriter w)
        {
            w.WriteLine("<div class=\"media-uploader\">");

            w.WriteLine("<input type=\"hidden\" name=\"{0}\" id=\"{0}\" />",
                         question.QuestionId);

            w.WriteLine(
                "<img src=\"{1}fileupload/audio-upload-button.png\" class=\"media-uploader-upload-button\" id=\"{0}_upload\" />",
                question.QuestionId, _rendererPaths.DefaultClientUtil);

            w.WriteLine("</div>");
        }
    }
}
