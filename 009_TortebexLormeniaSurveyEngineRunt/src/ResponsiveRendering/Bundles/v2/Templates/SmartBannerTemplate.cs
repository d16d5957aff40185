using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class SmartBannerTemplate : TemplateBase, IHtmlTemplate
    {
        public SmartBannerTemplate(SmartBannerViewModel viewModel)
        {
            ViewModel = viewModel;
        }
        
        public string Render()
        {
            if (ViewModel == null)
            {
                return string.Empty;
            }
            
            return TransformText();
        }
        
        public SmartBannerViewModel ViewModel { get; }
        
        public string IsRtl()
        {
            return (ViewModel.IsRtl ? "cf-smartbanner--rtl" : "");
        }
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-smartbanner ");
            this.Write(this.ToStringHelper.ToStringWithCulture(IsRtl()));
            this.Write("\">\r\n    <div class=\"cf-smartbanner__container\">\r\n        <a href=\"#\" class=\"cf-smart" +
                    "banner__close-button\">&times;</a>\r\n        <span class=\"cf-smartbanner__icon\" sty" +
                    "le=\"background-image: url(\'");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.AppIconUrl));
            this.Write("\');\"></span>\r\n        <div class=\"cf-smartbanner__info\">\r\n            <div class" +
                    "=\"cf-smartbanner__title\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.AppLabel));
            this.Write("</div>\r\n            <div class=\"cf-smartbanner__company\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.CompanyLabel));
            this.Write("</div>\r\n        </div>\r\n        <div class=\"cf-smartbanner__buttons\">\r\n\t\t\t");
 if (ViewModel.InstallUrl!=null){ 
            this.Write("\t\t\t\t<a href=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.InstallUrl));
            this.Write("\" class=\"cf-smartbanner__button\" \r\n\t\t\t\t   style=\"background-color: #" +
                    "");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            this.Write("; border-bottom-color: #");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            this.Write("; color: #");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonTextColor));
            this.Write("\">\r\n\t\t\t\t\t<span class=\"cf-smartbanner__button-text\">Install</span>\r\n\t\t\t\t</" +
                    "a>\r\n\t\t\t");
 } 
            this.Write("\t\t\t<a href=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.OpenAppUrl));
            this.Write("\" class=\"cf-smartbanner__button\"\r\n\t\t\t\tstyle=\"background-color: #");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            this.Write("; border-bottom-color: #");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            this.Write("; color: #");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonTextColor));
            this.Write("\">\r\n\t\t\t\t<span class=\"cf-smartbanner__button-text\">Open in App</span>\r\n\t\t" +
                    "\t</a>\r\n        </div>\r\n    </div>\r\n</div>\r\n  \r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
