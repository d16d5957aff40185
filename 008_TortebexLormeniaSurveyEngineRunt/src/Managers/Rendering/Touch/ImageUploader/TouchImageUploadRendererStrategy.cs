/*
 * Writes the markup for a touch image upload question. The output is a wrapper div holding a
 * hidden input with the current value, a file input limited to images, and an upload button image.
 * When a value exists, it adds an "uploaded" class and a preview image whose URL comes from
 * ISurveyImageUrlProvider.
 */
using System.CodeDom.Compiler;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ImageUploader
{
    public class TouchImageUploadRendererStrategy : ITouchImageUploadRendererStrategy
    {
        private readonly IRendererPaths _rendererPaths;

        public TouchImageUploadRendererStrategy(IRendererPaths rendererPaths)
        {
            _rendererPaths = rendererPaths;
        }

        public void RenderHtml(ImageUploadQuestion question, IndentedTextWriter w, TouchRenderingContext context, bool useThumbnailForPreview)
        {
            // The HTML-encoded value serves both the hidden input and the URL provider call. A
            // null value becomes empty, which drops the "uploaded" class and the preview.
            var encoded = question.Value != null ? HttpUtil.HtmlEncode(question.Value) : string.Empty;

            // CameraOnly adds a bare capture attribute to the file input; otherwise that slot is
            // empty.
            var capture = question.CameraOnly ? "capture" : "";
            w.WriteLine("<div class=\"media-uploader{0}\">", !string.IsNullOrEmpty(encoded) ? " uploaded" : string.Empty);
            w.WriteLine("<input id=\"{0}\" name=\"{0}\" type=\"hidden\" value=\"{1}\" />", question.QuestionId, encoded);
            w.WriteLine("<input type=\"file\" accept=\"image/*\" name=\"{0}_upload\" id=\"{0}_upload\" {1} />", question.QuestionId, capture);
            w.WriteLine("<img id=\"{0}_upload_button\" src=\"{1}\" class=\"media-uploader-upload-button\" />", question.QuestionId, string.Format("{0}{1}", _rendererPaths.DefaultClientUtil, "fileupload/upload-button.png"));
            if (!string.IsNullOrEmpty(encoded))
            {
                var kernel = context.Kernel;
                // Kernel, its Respondent and RequestInfo are read only on this path, so they must
                // be set on the context whenever the question has a value. The flag picks the
                // thumbnail URL or the full image URL.
                var uri = useThumbnailForPreview
                    ? ServiceLocator.Locator.GetService<ISurveyImageUrlProvider>().GetSecureImageThumbUrl(context.Kernel.RequestInfo.ProjectId, encoded, kernel.Respondent.RespondentId.ToString(), kernel.Respondent.Sid, kernel.RequestInfo.GetString("__sid__"), kernel.RequestInfo.Uri)
                    : ServiceLocator.Locator.GetService<ISurveyImageUrlProvider>().GetSecureImageUrl(context.Kernel.RequestInfo.ProjectId, encoded, kernel.Respondent.RespondentId.ToString(), kernel.Respondent.Sid, kernel.RequestInfo.GetString("__sid__"), kernel.RequestInfo.Uri);


                w.WriteLine("<img src=\"{0}\" class=\"image-uploader-preview\" />", uri);
            }

            w.WriteLine("</div>");
        }
    }
}
