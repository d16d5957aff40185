using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class QuestionTitleTemplate : TemplateBase, IHtmlTemplate
    {
        private string Id { get; set; }
        private string Title { get; set; }
        private string CssClass { get; set; }
        private string TagName { get; set; }

        public QuestionTitleTemplate(string id, string title, string cssClass, bool isFirst)
        {
            Id = id;
            Title = title;
            CssClass = cssClass;
            TagName = isFirst ? "h1" : "h2";
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n<");
            Write(ToStringHelper.ToStringWithCulture(TagName));
            Write(" id=\"");
            Write(ToStringHelper.ToStringWithCulture(Id));
            Write("\" class=\"");
            Write(ToStringHelper.ToStringWithCulture(CssClass));
            Write("\">");
            Write(ToStringHelper.ToStringWithCulture(Title));
            Write("</");
            Write(ToStringHelper.ToStringWithCulture(TagName));
            Write(">");
            return GenerationEnvironment.ToString();
        }
    }
}
