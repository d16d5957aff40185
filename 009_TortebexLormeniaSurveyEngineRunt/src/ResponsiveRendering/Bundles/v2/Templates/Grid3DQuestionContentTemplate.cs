namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Mobile;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class Grid3DQuestionContentTemplate : TemplateBase, IHtmlTemplate
    {
        private readonly Grid3DViewModel _question;

        private string MobileQuestionContentId => "mobile_" + _question.QuestionId + "_content";

        private string DesktopQuestionContentId => "desktop_" + _question.QuestionId + "_content";

        public Grid3DQuestionContentTemplate(Grid3DViewModel question)
        {
            _question = question;
        }

        public string RenderMobileVersion()
        {
            return new Grid3DMobileQuestionContentTemplate(_question).Render();
        }

        public string RenderDesktopVersion()
        {
            return new Grid3DDesktopQuestionContentTemplate(_question).Render();
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-question__content cf-question__content--mobile cf-question__content--no-padding\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(MobileQuestionContentId));
            Write("\">\r\n    ");
            Write(ToStringHelper.ToStringWithCulture(RenderMobileVersion()));
            Write("\r\n</div>\r\n<div class=\"cf-question__content cf-question__content--desktop cf-question__content--no-padding\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(DesktopQuestionContentId));
            Write("\">\r\n    ");
            Write(ToStringHelper.ToStringWithCulture(RenderDesktopVersion()));
            Write("\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
