/*
 * Renders the mobile image upload control: RenderHtml writes the markup and RenderYuiControl adds
 * the script that wires it up, and the two must agree on ids, since the click handler targets the
 * upload image whose id is the element id plus _upload. The control is reported as enabled for
 * every form, and the button image comes from the renderer's client util path.
 */
using System;
using System.IO;
using System.Text;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ImageUploadRenderer;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class ImageUploadRendererStrategy : IImageUploadRendererStrategy
    {
        private readonly IRendererPaths _rendererPaths;

        public ImageUploadRendererStrategy(IRendererPaths rendererPaths)
        {
            _rendererPaths = rendererPaths;
        }

        public bool IsImageUploadYuiControlEnabled(IFormInfo requestInfo)
        {
            return true;
        }

        public void RenderYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder, bool cameraOnly)
        {
            yuiReadyBuilder.AppendLine().AppendFormat("Y.one('#fieldset_{0} > table').addClass('lormenia-table-wide');", elementId);
            // cameraOnly reaches JavaScript as a literal: bool.ToString gives True or False, which
            // ToLower turns into true or false.
            yuiReadyBuilder.AppendLine().AppendFormat("Y.one('#{0}_upload').on('click', function(e) {{ __ImageUpload(e, '{0}', {1}) }});", elementId, cameraOnly.ToString().ToLower());
        }

        public void RenderHtml(string elementId, string elementValue, string secureImageUrl, StringBuilder bufferout, bool cameraOnly)
        {
            // The uploaded class is added only when a preview URL exists, giving class
            // media-uploader uploaded.
            bufferout.AppendFormat("<div class=\"media-uploader{0}\">", !string.IsNullOrEmpty(secureImageUrl) ? " uploaded" : string.Empty);
            // The hidden input carries the current value, HTML-encoded, under the element id as
            // both id and name, so it posts with the form.
            bufferout.AppendFormat("<input id=\"{0}\" name=\"{0}\" type=\"hidden\" value=\"{1}\" />", elementId, HttpUtil.HtmlEncode(elementValue));
            bufferout.AppendFormat("<img id=\"{0}_upload\" src=\"{1}\" class=\"media-uploader-upload-button\" />", elementId, Path.Combine(_rendererPaths.DefaultClientUtil, "fileupload", "upload-button.png"));
            if (!string.IsNullOrEmpty(secureImageUrl))
                bufferout.AppendFormat("<img src=\"{0}\" class=\"image-uploader-preview\" />", HttpUtil.HtmlEncode(secureImageUrl));

            bufferout.Append("</div>");
        }
    }
}
