/*
 * Renders an image upload field in two parts that must agree on ids. RenderHtml writes a file
 * input "{id}_upload", a hidden input named by the id, and a photo-thumb div. RenderYuiControl
 * adds script that finds those nodes by CSS selector and wires them to an uploader control. It
 * takes the upload URL from the located URL provider and the size and resize limits from
 * configuration.
 */
using System;
using System.Text;

using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ImageUploadRenderer
{
    public class ImageUploadRendererStrategy : IImageUploadRendererStrategy
    {
        public void RenderYuiControl(Uri baseUri, string elementId, string currentFieldsetId, StringBuilder yuiReadyBuilder, bool cameraOnly)
        {
            var fileInputNodeSelector = string.Format("#{0}_upload", elementId);
            var valueInputNodeSelector = string.Format("#{0}", elementId);
            // Looks for the photo-thumb div inside the current fieldset, so RenderHtml's output
            // must sit inside the element with that fieldset id.
            var imagePreviewNodeSelector = string.Format("#{0} .photo-thumb", currentFieldsetId);
            var uploadUrl = Locator.GetService<ISurveyComponentUrlProvider>().FormatUploadSurveyImageUrl(baseUri, null);
            // The configured size is multiplied by 1024; a setting of 500 gives 512000.
            var fileMaxSizeInBytes = LormeniaCfgSettings.ImageUploadMaxFileSize * 1024;
            var resizeWidth = LormeniaCfgSettings.ImageUploadMaxWidth;
            var resizeHeight = LormeniaCfgSettings.ImageUploadMaxHeight;
            // Doubled braces are literal braces for AppendFormat. The placeholders have no quotes
            // around them, so each value's JSON form must carry its own quoting.
            yuiReadyBuilder.AppendFormat(
@"
Y.use('file-uploader', Y.bind(function () {{
    this.imageUploader = new Y.ImageUploaderControl({{
        fileInputNode: Y.one({0}),
        valueInputNode: Y.one({1}),
        imgPreviewContainerNode: Y.one({2}),
        uploadUrl: {3},
        maxFileSize: {4},
        resizeWidth: {5},
        resizeHeight: {6},
        uploadProgressBar: new Y.WebUploadProgressBar()
    }});
}}, this));
",          JsonHelper.ToJson(fileInputNodeSelector),
            JsonHelper.ToJson(valueInputNodeSelector),
            JsonHelper.ToJson(imagePreviewNodeSelector),
            JsonHelper.ToJson(uploadUrl),
            JsonHelper.ToJson(fileMaxSizeInBytes),
            JsonHelper.ToJson(resizeWidth),
            JsonHelper.ToJson(resizeHeight));
        }

        public void RenderHtml(string elementId, string elementValue, string secureImageUrl, StringBuilder bufferout, bool cameraOnly)
        {
            var uploadElementId = HttpUtil.HtmlEncode(string.Format("{0}_upload", elementId));
            var valueElementId = HttpUtil.HtmlEncode(elementId);
            var valueElementValue = HttpUtil.HtmlEncode(elementValue);
            // The bare capture attribute is added only when cameraOnly is true; otherwise {3} is
            // empty.
            var captureAttr = cameraOnly ? "capture" : "";


            const string htmlTemplate =
@"
<input id=""{0}"" name=""{0}"" type=""file"" accept=""image/*"" {3} />
<input id=""{1}"" name=""{1}"" type=""hidden"" value=""{2}"" />
";
            bufferout.AppendFormat(htmlTemplate,
                    /* 0 */ uploadElementId,
                    /* 1 */ valueElementId,
                    /* 2 */ valueElementValue,
                    /* 3 */ captureAttr);

            // The div is written even when there is no image, so the preview selector always has a
            // container to match.
            bufferout.AppendLine("<div class=\"photo-thumb\">");

            // A null or empty URL produces no img tag, leaving the div empty.
            if (!string.IsNullOrEmpty(secureImageUrl))
            {
                var imageSrc = HttpUtil.HtmlEncode(secureImageUrl);
                bufferout.AppendFormat("<img src=\"{0}\"/>", imageSrc);
            }

            bufferout.AppendLine("</div>");
        }

        public bool IsImageUploadYuiControlEnabled(IFormInfo requestInfo)
        {
            return requestInfo.Uri != null;
        }
    }
}
