using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class QuestionTitleTemplate : TemplateBase, IHtmlTemplate
    {
        private string Id { get; set; }
        private string Title { get; set; }
        private string CssClass { get; set; }

        public QuestionTitleTemplate(string id, string title, string cssClass)
        {
            Id = id;
            Title = title;
            CssClass = cssClass;
        }
        
        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n<h1 id=\"");
            Write(ToStringHelper.ToStringWithCulture(Id));
            Write("\" class=\"");
            Write(ToStringHelper.ToStringWithCulture(CssClass));
            Write("\">");
            Write(ToStringHelper.ToStringWithCulture(Title));
            Write("</h1>");
            return GenerationEnvironment.ToString();
        }
    }
}
