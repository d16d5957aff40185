#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile {
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "InnerQuestionTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerQuestionTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
    {
#line hidden
        private readonly QuestionWithAnswersViewModel _question;

        protected string Content { get; private set; }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-grid-3d-mobile-inner-question ");
            
            #line 12 "InnerQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(_question.RTL("cf-grid-3d-mobile-inner-question")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 12 "InnerQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(InnerQuestionId()));
            
            #line default
            #line hidden
            this.Write("\">\r\n\r\n\t<div class=\"cf-grid-3d-mobile-inner-question__text\">");
            
            #line 14 "InnerQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(_question.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n\r\n\t<div class=\"cf-grid-3d-mobile-inner-question__errors cf-error-block cf" +
                    "-error-block--bottom cf-error-block--hidden\">\r\n\t\t<ul class=\"cf-error-list\"></ul>" +
                    "\r\n\t</div>\r\n\r\n\t<div class=\"cf-grid-3d-mobile-inner-question__content\">");
            
            #line 20 "InnerQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Content));
            
            #line default
            #line hidden
            this.Write("</div>\r\n\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }

        private string InnerQuestionId() {
            
            #line 3 "InnerQuestionTemplate.tt"
 return "mobile_" + _question.QuestionId; 
            
            #line default
            #line hidden
        }
        public InnerQuestionTemplate(string content, QuestionWithAnswersViewModel question)
        {
            Content = content;
            _question = question;
        }

        public string Render()
        {
            return TransformText();
        }

    }
    #line default
    #line hidden
}
#pragma warning restore 1591
