/*
 * Renders a banner that offers to install or open an app, using a SmartBannerViewModel held for
 * the template's lifetime. Render is the entry point. It returns an empty string when no view
 * model was given and otherwise runs TransformText, which reads the view model's icon, labels,
 * links and colours directly. IsRtl supplies the right-to-left class for the outer element.
 */
#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class SmartBannerTemplate : TemplateBase, IHtmlTemplate
    {

#line default
#line hidden
        /// <summary>
        /// Stores the view model as given. A null view model is accepted here and handled by
        /// Render.
        /// </summary>
        public SmartBannerTemplate(SmartBannerViewModel viewModel)
        {
            this.ViewModel = viewModel;
        }
        
        /// <summary>
        /// Call this instead of TransformText: TransformText and IsRtl read ViewModel's properties
        /// without checking for null, and this check runs before either of them.
        /// </summary>
        public string Render()
        {
            if (this.ViewModel == null)
            {
                return string.Empty;
            }
            
            return this.TransformText();
        }

        /// <summary>
        /// Returns a class name, not a flag. It gives cf-smartbanner--rtl for a right-to-left view
        /// model, otherwise an empty string, which leaves just cf-smartbanner on the outer element.
        /// </summary>
        public string IsRtl()
        {
            return this.ViewModel.IsRtl ? "cf-smartbanner--rtl" : "";
        }
#line default
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-smartbanner ");
            this.Write(this.ToStringHelper.ToStringWithCulture(IsRtl()));
            // Opens the banner with a close link whose target is # and whose glyph is the times
            // entity, then starts the icon element.
            this.Write("\">\r\n    <div class=\"cf-smartbanner__container\">\r\n        <a href=\"#\" class=\"" +
                    "cf-smartbanner__close-button\">&times;</a>\r\n        <span class=\"cf-smartbanner__" +
                    "icon\" style=\"background-image: url(\'");
            
            #line 40 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
// The icon is drawn as a CSS background image, with AppIconUrl placed inside url('...').
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.AppIconUrl));
            
            #line default
            #line hidden
            this.Write("\');\"></span>\r\n        <div class=\"cf-smartbanner__info\">\r\n            <di" +
                    "v class=\"cf-smartbanner__title\">");
            
            #line 42 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
// The app label and company label fill the banner's text block.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.AppLabel));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            <div class=\"cf-smartbanner__company\">");
            
            #line 43 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.CompanyLabel));
            
            #line default
            #line hidden
            this.Write("</div>\r\n        </div>\r\n        <div class=\"cf-smartbanner__buttons\">\r\n\t\t\t");
            
            #line 46 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
 // The Install button is written only when InstallUrl is not null. The Open in App button further
 // down is written in every case.
 if (ViewModel.InstallUrl != null) {
            
            #line default
            #line hidden
            this.Write("\t\t\t\t<a href=\"");
            
            #line 47 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.InstallUrl));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-smartbanner__button\" \r\n\t\t\t\t   style=\"background-color: #");
            
            #line 48 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
// Colour values follow a literal #, so the view model supplies hex digits without it. For example,
// a ButtonBackgroundColor of 336699 renders background-color: #336699. The same value also sets
// the bottom border colour.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            
            #line default
            #line hidden
            this.Write("; border-bottom-color: #");
            
            #line 48 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            
            #line default
            #line hidden
            this.Write("; color: #");
            
            #line 48 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonTextColor));
            
            #line default
            #line hidden
            // The button captions are fixed text in the markup and are not taken from the view
            // model.
            this.Write("\">\r\n\t\t\t\t\t<span class=\"cf-smartbanner__button-text\">Install</span>\r\n\t\t\t\t</" +
                    "a>\r\n\t\t\t");
            
            #line 50 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t\t<a href=\"");
            
            #line 51 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
// The Open in App link uses the same colour scheme as Install, with OpenAppUrl as its target.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.OpenAppUrl));
            
            #line default
            #line hidden
            this.Write("\" class=\"cf-smartbanner__button\"\r\n\t\t\t\tstyle=\"background-color: #");
            
            #line 52 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            
            #line default
            #line hidden
            this.Write("; border-bottom-color: #");
            
            #line 52 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonBackgroundColor));
            
            #line default
            #line hidden
            this.Write("; color: #");
            
            #line 52 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModel.ButtonTextColor));
            
            #line default
            #line hidden
            this.Write("\">\r\n\t\t\t\t<span class=\"cf-smartbanner__button-text\">Open in App</span>\r\n\t\t\t</a" +
                    ">\r\n        </div>\r\n    </div>\r\n</div>\r\n  \r\n");
            // Returns the text gathered in GenerationEnvironment as the rendered markup.
            return this.GenerationEnvironment.ToString();
        }
        
        #line 62 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SmartBannerTemplate.tt"

/// <summary>
/// Set only by the constructor and read-only afterwards, so each template instance renders the one
/// view model it was created with.
/// </summary>
public SmartBannerViewModel ViewModel { get; }

#line default
#line hidden
    }
}

#line default
#line hidden
#pragma warning restore 1591
