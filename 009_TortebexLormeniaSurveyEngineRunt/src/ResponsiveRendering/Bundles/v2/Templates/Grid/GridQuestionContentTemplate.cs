namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using IHtmlTemplate = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class GridQuestionContentTemplate : TemplateBase, IHtmlTemplate
    {
        private readonly GridViewModel _question;

        private string MobileQuestionContentId { get { return "mobile_" + _question.QuestionId + "_content"; } }
        private string DesktopQuestionContentId { get { return "desktop_" + _question.QuestionId + "_content"; } }

        public GridQuestionContentTemplate(GridViewModel question)
        {
            _question = question;
        }

        private string RenderMobileVersion()
        {
            return new MobileGridQuestionContentTemplate(_question).Render();
        }

        private string RenderDesktopVersion()
        {
            return new DesktopGridQuestionContentTemplate(_question).Render();
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-question__content cf-question__content--mobile\" id=\"");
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
