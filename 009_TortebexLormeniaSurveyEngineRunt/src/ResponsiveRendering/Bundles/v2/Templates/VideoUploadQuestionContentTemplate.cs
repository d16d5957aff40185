#pragma warning disable 436
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
 
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class VideoUploadQuestionContentTemplate : QuestionContentTemplate<VideoUploadViewModel>
    {
        
        public VideoUploadQuestionContentTemplate(VideoUploadViewModel question) : 
                base(question)
        {
        }
        
        private bool IsUploaded()
        {
            return !string.IsNullOrEmpty(Question.VideoId);
        }
        
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-media-upload cf-media-upload--video ");
            this.Write(this.ToStringHelper.ToStringWithCulture((IsUploaded() ? "cf-media-upload--uploaded" : "")));
            this.Write("\">\r\n\t<div class=\"cf-media-upload__preview\">\r\n\t\t<video class=\"cf-video-player\" " +
                    "src=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.PreviewUrl));
            this.Write("\"></video>\r\n\t\t<div class=\"cf-video-preview\">\r\n\t\t\t<div class=\"cf-video-preview_" +
                    "_icon\"></div>\r\n\t\t\t<span class=\"cf-video-preview__duration-label\"></span>\r\n\t\t" +
                    "</div>\r\n\t</div>\r\n\t<div class=\"cf-media-upload__controls\">\r\n\t\t<input id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            this.Write("\" type=\"file\" class=\"cf-media-upload__input\" accept=\"video/*\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
            this.Write("  />\r\n\t\t<div class=\"cf-media-upload__upload-button\"></div>\r\n\t</div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
