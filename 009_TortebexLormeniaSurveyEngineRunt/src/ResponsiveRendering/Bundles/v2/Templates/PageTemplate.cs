using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class PageTemplate : TemplateBase, IHtmlTemplate
    {
        private string PageContent { get; }
        private PageViewModel ViewModel { get; }

        private string[] CustomQuestionStyleDependencies { get; }
        private string[] CustomQuestionScriptDependencies { get; }
        private string[] CustomQuestionRuntimeScripts { get; }

        public PageTemplate(string pageContent, PageViewModel viewModel)
        {
            PageContent = pageContent;
            ViewModel = viewModel;

            var elements = ViewModel.PageAreaViewModel.RenderedVisualElements.Where(element => element.Question.Model.CustomQuestion != null).ToArray();

            CustomQuestionStyleDependencies = elements
                                             .SelectMany(element => element.Question.Model.CustomQuestion.DependencyStyleLinks)
                                             .Distinct()
                                             .ToArray();

            CustomQuestionScriptDependencies = elements
                                              .SelectMany(element => element.Question.Model.CustomQuestion.DependencyScriptLinks)
                                              .Distinct()
                                              .ToArray();

            CustomQuestionRuntimeScripts = elements
                                          .Select(element => element.Question.Model.CustomQuestion.RuntimeScriptLink)
                                          .ToArray();
        }

        public string Render()
        {
            return TransformText();
        }

        public bool HasErrors()
        {
            return ViewModel.PageErrors.Length > 0;
        }

        public string SmartBannerHtml()
        {
            return new SmartBannerTemplate(ViewModel.SmartBannerViewModel).Render();
        }

        public string RenderPageHeader()
        {
            return new PageHeaderTemplate(ViewModel.Header).Render();
        }

        public override string TransformText()
        {
            Write("<!DOCTYPE html>\r\n<html ");
            Write(ToStringHelper.ToStringWithCulture(string.Join(" ", ViewModel.HtmlTagAttributes)));
            Write(">\r\n    <head>\r\n        ");
            foreach (var metaTag in ViewModel.MetaTags)
            {
                Write("        <meta ");
                Write(ToStringHelper.ToStringWithCulture(metaTag));
                Write(">\r\n        ");
            }
            Write("\r\n        <title>");
            Write(ToStringHelper.ToStringWithCulture(ViewModel.Title));
            Write("</title>\r\n        ");
            Write(ToStringHelper.ToStringWithCulture(ViewModel.HeadScript));
            Write("\r\n\r\n        ");
            foreach (var styleSheet in ViewModel.StyleSheetReferences)
            {
                Write("        <link id=\"");
                Write(ToStringHelper.ToStringWithCulture(styleSheet.Key));
                Write("\" rel=\"stylesheet\" href=\"");
                Write(ToStringHelper.ToStringWithCulture(styleSheet.Value));
                Write("\" type=\"text/css\">\r\n        ");
            }
            Write("\r\n        ");
            foreach (var styleLink in CustomQuestionStyleDependencies)
            {
                Write("        <link rel=\"stylesheet\" href=\"");
                Write(ToStringHelper.ToStringWithCulture(styleLink));
                Write("\" type=\"text/css\">\r\n        ");
            }
            Write("\r\n        ");
            foreach (var inlineStyle in ViewModel.InlineStyleSheets)
            {
                Write("        <style id=\"");
                Write(ToStringHelper.ToStringWithCulture(inlineStyle.Key));
                Write("\" type=\"text/css\">");
                Write(ToStringHelper.ToStringWithCulture(inlineStyle.Value));
                Write("</style>\r\n        ");
            }
            Write("\r\n        ");
            foreach (var scriptFile in ViewModel.HeadScriptFiles)
            {
                Write("        <script type=\"text/javascript\" src=\"");
                Write(ToStringHelper.ToStringWithCulture(scriptFile));
                Write("\"></script>\r\n        ");
            }
            Write("        \r\n        ");
            foreach (var scriptLink in CustomQuestionScriptDependencies)
            {
                Write("        <script type=\"text/javascript\" src=\"");
                Write(ToStringHelper.ToStringWithCulture(scriptLink));
                Write("\"></script>\r\n        ");
            }
            Write("    </head>\r\n    <body class=\"cf-page ");
            Write(ToStringHelper.ToStringWithCulture(ViewModel.BodyStyleClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(ViewModel.BodyAttributes));
            Write(">\r\n        ");
            Write(ToStringHelper.ToStringWithCulture(SmartBannerHtml()));
            Write("\r\n\r\n");
            if (ViewModel.AddIosIframeFix)
            {
                Write("<div class=\"cf-ios-wrapper\" style=\"position:fixed;top:0;right:0;bottom:0;left:0;margin:0;padding:0;border:0;overflow-y:scroll;-webkit-overflow-scrolling:touch;\">\n    <div class=\"cf-ios-content\" style=\"width:auto;height:auto;margin:0;padding:0;border:0;\">\n");
            }
            Write("\r\n        <form");
            foreach (var formAttribute in ViewModel.FormAttributes)
            {
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(formAttribute.Key));
                Write("=\"");
                Write(ToStringHelper.ToStringWithCulture(formAttribute.Value));
                Write("\"");
            }
            Write(" aria-hidden=\"true\">\r\n            <div class=\"cf-page__hidden-fields\">\r\n                ");
            foreach (var hiddenInput in ViewModel.HiddenInputs)
            {
                Write("                <input type=\"hidden\" name=\"");
                Write(ToStringHelper.ToStringWithCulture(hiddenInput.Key));
                Write("\" value=\"");
                Write(ToStringHelper.ToStringWithCulture(hiddenInput.Value.AttributeEncode()));
                Write("\">\r\n                ");
            }
            Write("            </div>\r\n        </form>\r\n        \r\n        ");
            if (ViewModel.Header != null)
            {
                Write("        ");
                Write(ToStringHelper.ToStringWithCulture(RenderPageHeader()));
                Write("\r\n        ");
            }
            Write("\r\n        <div class=\"cf-page__main\" role=\"main\">");
            Write(ToStringHelper.ToStringWithCulture(PageContent));
            Write("</div>\r\n        <div class=\"cf-toast cf-toast--error ");
            Write(ToStringHelper.ToStringWithCulture(HasErrors() ? "" : "cf-toast--hidden"));
            Write("\" aria-hidden=\"true\">\r\n            <div class=\"cf-toast__wrapper\">\r\n                <div class=\"cf-toast__content\">\r\n                    <ul class=\"cf-error-list\">\r\n                        ");
            foreach (var error in ViewModel.PageErrors)
            {
                Write("                            <li class=\"cf-error-list__item\">");
                Write(ToStringHelper.ToStringWithCulture(error));
                Write("</li>\r\n                        ");
            }
            Write("                    </ul>\r\n                </div>\r\n                <div class=\"cf-toast__close\"></div>\r\n            </div>\r\n        </div>\r\n\r\n");
            if (ViewModel.AddIosIframeFix)
            {
                Write("    </div>\r\n</div>\r\n");
            }
            Write("\r\n        ");
            foreach (var scriptFile in ViewModel.PageEndScriptFiles)
            {
                Write("        <script type=\"text/javascript\" src=\"");
                Write(ToStringHelper.ToStringWithCulture(scriptFile));
                Write("\"></script>\r\n        ");
            }
            Write("\r\n        ");
            if (!string.IsNullOrEmpty(ViewModel.StartupScript))
            {
                Write("        <script type=\"text/javascript\">\r\n        ");
                Write(ToStringHelper.ToStringWithCulture(ViewModel.StartupScript));
                Write("\r\n        </script>\r\n        ");
            }
            Write("\r\n        ");
            if (CustomQuestionRuntimeScripts.Length > 0)
            {
                Write("        ");
                foreach (var runtimeScript in CustomQuestionRuntimeScripts)
                {
                    Write("        <script type=\"text/javascript\" src=\"");
                    Write(ToStringHelper.ToStringWithCulture(runtimeScript));
                    Write("\"></script>\r\n        ");
                }
                Write("        ");
            }
            Write("    </body>\r\n</html>");
            return GenerationEnvironment.ToString();
        }
    }
}
