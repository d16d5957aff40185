using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class ImageUploadQuestionContentTemplate : QuestionContentTemplate<ImageUploadViewModel>
    {
        public ImageUploadQuestionContentTemplate(ImageUploadViewModel question) : base(question)
        {
        }

        private bool uploaded()
        {
            return Question.ImageId != null && Question.ImageId != "";
        }

        public override string TransformText()
        {
            void Emit(object value) => Write(ToStringHelper.ToStringWithCulture(value));

            Write("\r\n");
            string capture = Question.CameraOnly ? "capture" : "";
            Write("\r\n<div class=\"cf-image-upload-answer ");
            Emit(uploaded() ? "cf-image-upload-answer--uploaded" : "");
            Write("\">\r\n\t<div class=\"cf-image-upload-answer__preview\">\t\t\r\n\t\t");

            if (uploaded())
            {
                Write("\t\t\t<img class=\"cf-image-upload-answer__preview-image\" src=\"");
                Emit(Question.ImagePreviewUrl);
                Write("\"/>\r\n\t\t");
            }

            Write("\t</div>\r\n\t<div  class=\"cf-image-upload-answer__controls\">\r\n\t\t<input type=\"file\" class=\"cf-image-upload-answer__input\" id=\"");
            Emit(QuestionInputId());
            Write("\" accept=\"image/*\" ");
            Emit(capture);
            Write(" ");
            Emit(Question.ReadOnly());
            Write(" />\n\t\t<div class=\"cf-image-upload-answer__upload-button\"></div>\n\t\t<div class=\"cf-image-upload-answer__cancel-button\">\n\t\t\t<svg xmlns=\"http://www.w3.org/2000/svg\" class=\"circular-progress\" viewBox=\"0 0 100 100\">\n\t\t\t\t<circle class=\"circular-progress__background\" r=\"50\" cx=\"50\" cy=\"50\" />\n\t\t\t\t<circle class=\"circular-progress__progress\" r=\"50\" cx=\"50\" cy=\"50\" />\n\t\t\t</svg>\n\t\t</div>\n\t</div>\n</div>\n");
            return GenerationEnvironment.ToString();
        }
    }
}
