#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "NavigationTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class NavigationTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
    {

        public Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NavigationViewModel ViewModel { get; }

        public NavigationTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NavigationViewModel viewModel)
        {
            this.ViewModel = viewModel;
        }

        public string Render()
        {
            return this.TransformText();
        }

        public string IsRtl()
        {
            return ViewModel.IsRtl ? "cf-navigation--rtl" : "";
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-page__navigation cf-navigation ");
            
            #line 18 "NavigationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(this.IsRtl()));
            
            #line default
            #line hidden
            this.Write("\" role=\"navigation\">\r\n  ");
            
            #line 19 "NavigationTemplate.tt"
            if (ViewModel.NavigationButtons.HasFlag(Web.ResponsiveRendering.ViewModels.NavigationButtons.Forward))
            {
                
            #line default
            #line hidden
            this.Write("    <button type=\"button\" class=\"cf-navigation__button cf-navigation-next\">");
            
            #line 20 "NavigationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ForwardButtonText));
            
            #line default
            #line hidden
            this.Write("</button>\r\n  ");
            
            #line 21 "NavigationTemplate.tt"
            }
            
            #line default
            #line hidden
            this.Write("\r\n  ");
            
            #line 23 "NavigationTemplate.tt"
            if (ViewModel.NavigationButtons.HasFlag(Web.ResponsiveRendering.ViewModels.NavigationButtons.Back))
            {
                
            #line default
            #line hidden
            this.Write("    <button type=\"button\" class=\"cf-navigation__button cf-navigation-back\">");
            
            #line 24 "NavigationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.BackButtonText));
            
            #line default
            #line hidden
            this.Write("</button>\r\n  ");
            
            #line 25 "NavigationTemplate.tt"
            }
            
            #line default
            #line hidden
            this.Write("\r\n  ");
            
            #line 27 "NavigationTemplate.tt"
            if (ViewModel.NavigationButtons.HasFlag(Web.ResponsiveRendering.ViewModels.NavigationButtons.Ok))
            {
                
            #line default
            #line hidden
            this.Write("    <button type=\"button\" class=\"cf-navigation__button cf-navigation-ok\">");
            
            #line 28 "NavigationTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.OkButtonText));
            
            #line default
            #line hidden
            this.Write("</button>\r\n  ");
            
            #line 29 "NavigationTemplate.tt"
            }
            
            #line default
            #line hidden
            this.Write("</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
    #pragma warning restore 1591
}
#pragma warning restore 1591
