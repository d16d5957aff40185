using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class LinkTemplate : TemplateBase, IHtmlTemplate
    {
		public string Target { get; set; }
		public string Content { get; set; }
		public string ContainerClass { get; set; }
		public string LinkClass { get; set; }
		public string Href { get; set; }

        protected string GetContainerClass()
        {
            if (!string.IsNullOrEmpty(ContainerClass))
            {
                return "class=\"" + ContainerClass + "\" ";
            }
            return "";
        }

        protected string GetLinkClass()
        {
            if (!string.IsNullOrEmpty(LinkClass))
            {
                return "class=\"" + LinkClass + "\" ";
            }
            return "";
        }

        protected string GetTarget()
        {
            if (!string.IsNullOrEmpty(Target))
            {
                return "target=\"" + Target + "\" ";
            }
            return "";
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            void Emit(object value) => Write(ToStringHelper.ToStringWithCulture(value));

            Write("\r\n<div ");
            Emit(GetContainerClass());
            Write(">\r\n\t<a ");
            Emit(GetLinkClass());
            Write(" href=\"");
            Emit(Href);
            Write("\" ");
            Emit(GetTarget());
            Write(">");
            Emit(Content);
            Write("</a>\r\n</div> ");
            return GenerationEnvironment.ToString();
        }
    }
}
