namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.CodeDom.Compiler;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    class VideoUploadQuestionContentTemplate : QuestionContentTemplate<VideoUploadViewModel>
    {
        public VideoUploadQuestionContentTemplate(VideoUploadViewModel question)
            : base(question)
        {
        }

        private bool IsUploaded()
        {
            return !string.IsNullOrEmpty(Question.VideoId);
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-media-upload cf-media-upload--video ");
            Write(ToStringHelper.ToStringWithCulture(IsUploaded() ? "cf-media-upload--uploaded" : ""));
            Write("\">\r\n\t<div class=\"cf-media-upload__preview\">\r\n\t\t<video class=\"cf-video-player\" src=\"");
            Write(ToStringHelper.ToStringWithCulture(Question.PreviewUrl));
            Write("\"></video>\r\n\t\t<div class=\"cf-video-preview\">\r\n\t\t\t<div class=\"cf-video-preview__icon\"></div>\r\n\t\t\t<span class=\"cf-video-preview__duration-label\"></span>\r\n\t\t</div>\r\n\t</div>\r\n\t<div class=\"cf-media-upload__controls\">\r\n\t\t<input id=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
            Write("\" type=\"file\" class=\"cf-media-upload__input\" accept=\"video/*\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            Write("  />\r\n\t\t<div class=\"cf-media-upload__upload-button\"></div>\r\n\t</div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
