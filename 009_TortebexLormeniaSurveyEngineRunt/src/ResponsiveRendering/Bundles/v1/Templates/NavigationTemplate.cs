using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    class NavigationTemplate : TemplateBase, IHtmlTemplate
    {
        public NavigationViewModel ViewModel { get; }

        public NavigationTemplate(NavigationViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public string Render()
        {
            return TransformText();
        }

        public string IsRtl()
        {
            return ViewModel.IsRtl ? "cf-navigation--rtl" : "";
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-page__navigation cf-navigation ");
            Write(ToStringHelper.ToStringWithCulture(IsRtl()));
            Write("\" role=\"navigation\">\r\n  ");
            if (ViewModel.NavigationButtons.HasFlag(NavigationButtons.Back))
            {
                Write("    <button type=\"button\" class=\"cf-navigation__button cf-navigation-back\">");
                Write(ToStringHelper.ToStringWithCulture(ViewModel.BackButtonText));
                Write("</button>\r\n  ");
            }
            Write("\r\n  ");
            if (ViewModel.NavigationButtons.HasFlag(NavigationButtons.Forward))
            {
                Write("    <button type=\"button\" class=\"cf-navigation__button cf-navigation-next\">");
                Write(ToStringHelper.ToStringWithCulture(ViewModel.ForwardButtonText));
                Write("</button>\r\n  ");
            }
            Write("\r\n  ");
            if (ViewModel.NavigationButtons.HasFlag(NavigationButtons.Ok))
            {
                Write("    <button type=\"button\" class=\"cf-navigation__button cf-navigation-ok\">");
                Write(ToStringHelper.ToStringWithCulture(ViewModel.OkButtonText));
                Write("</button>\r\n  ");
            }
            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
