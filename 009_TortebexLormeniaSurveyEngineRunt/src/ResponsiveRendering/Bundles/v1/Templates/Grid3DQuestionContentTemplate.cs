using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates {
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "Grid3DQuestionContentTemplate.cs"
[GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class Grid3DQuestionContentTemplate : QuestionContentTemplate<Grid3DViewModel> {

        public Grid3DQuestionContentTemplate(Grid3DViewModel question) : base(question)
        {
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        public string RenderMobileVersion()
        {
            Grid3DMobileQuestionContentTemplate template = new Grid3DMobileQuestionContentTemplate(Question);
            return template.Render();
        }

        public string RenderDesktopVersion()
        {
            Grid3DDesktopQuestionContentTemplate template = new Grid3DDesktopQuestionContentTemplate(Question);
            return template.Render();
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText() {
            this.Write(@"
<div class=""cf-grid-3d ");
this.Write(this.ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-grid-3d")));
this.Write(@""">
	<div class=""cf-grid-3d__mobile"">
	    ");
this.Write(this.ToStringHelper.ToStringWithCulture(RenderMobileVersion()));
this.Write("\r\n\t</div>\r\n\t<div class=\"cf-grid-3d__desktop\">\r\n\t\t");
this.Write(this.ToStringHelper.ToStringWithCulture(RenderDesktopVersion()));
this.Write("\r\n\t</div>\r\n</div>");
return this.GenerationEnvironment.ToString();
}
}
}
