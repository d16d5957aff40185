namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.PageHeader;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class PageHeaderTemplate : TemplateBase, IHtmlTemplate
    {
        readonly PageHeaderLogoViewModel _logo;
        readonly PageHeaderTextViewModel _text;
        readonly PageHeaderLogoViewModel _extraLogo;

        public PageHeaderTemplate(PageHeaderViewModel viewModel)
        {
            if (GetElement("Logo") is PageHeaderLogoViewModel logo)
            {
                _logo = logo;
            }

            if (GetElement("Text") is PageHeaderTextViewModel text)
            {
                _text = text;
            }

            if (GetElement("ExtraLogo") is PageHeaderLogoViewModel extraLogo)
            {
                _extraLogo = extraLogo;
            }

            PageHeaderElementViewModel GetElement(string elementName)
            {
                return viewModel.Elements.FirstOrDefault(element => element.Name == elementName);
            }
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-page__header cf-header\" role=\"banner\">\r\n    <div class=\"cf-header__inner\">\r\n        ");
            if (_logo != null)
            {
                Write("        <div class=\"cf-header__logo cf-header-logo\"><img src=\"");
                Write(ToStringHelper.ToStringWithCulture(_logo.Url));
                Write("\" alt=\"");
                Write(ToStringHelper.ToStringWithCulture(_logo.Description));
                Write("\" class=\"cf-header-logo__img\"/></div>\r\n        ");
            }
            Write("        ");
            if (_text != null)
            {
                Write("        <div class=\"cf-header__text\">");
                Write(ToStringHelper.ToStringWithCulture(_text.Content));
                Write("</div>\r\n        ");
            }
            Write("        ");
            if (_extraLogo != null)
            {
                Write("        <div class=\"cf-header__extra-logo cf-header-logo\"><img src=\"");
                Write(ToStringHelper.ToStringWithCulture(_extraLogo.Url));
                Write("\" alt=\"");
                Write(ToStringHelper.ToStringWithCulture(_extraLogo.Description));
                Write("\" class=\"cf-header-logo__img\"/></div>\r\n        ");
            }
            Write("    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
