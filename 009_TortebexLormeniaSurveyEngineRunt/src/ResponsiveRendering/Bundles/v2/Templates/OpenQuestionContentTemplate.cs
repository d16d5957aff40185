#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates {
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "OpenQuestionContentTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class OpenQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.OpenViewModel> {
        
        public OpenQuestionContentTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.OpenViewModel question)
            : base(question)        {
            this.QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }
        
        private string Rows()
        {
            if(Question.Rows <= 0)
                return string.Empty;
            return $"rows=\"{Question.Rows}\"";
        }
        
        private string Cols()
        {
            if(Question.Columns <= 0)
                return string.Empty;
            return $"cols=\"{Question.Columns}\"";                
        }
        
        private string Size()
        {
            if(Question.Columns <= 0)
                return string.Empty;
            return $"size=\"{Question.Columns}\"";                            
        }
                      
        private string AriaAttributes()
        {
            return $"{AriaLabelledByQuestionAttr()} {AriaRequiredAttr()} {AriaInvalidAttr(false)} {AriaErrorMessageAttr()}";
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText() {
            this.Write("\r\n<div class=\"cf-open-answer\">\r\n    ");
            
            #line 48 "OpenQuestionContentTemplate.tt"
 if (Question.Password) { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 49 "OpenQuestionContentTemplate.tt"
   var className = Question.Columns > 0 ? "cf-text-box--no-limit" : ""; 
            
            #line default
            #line hidden
            this.Write("    <input type=\"password\" class=\"cf-open-answer__input cf-text-box ");
            
            #line 50 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(className));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 50 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 50 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 50 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 50 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Size()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 50 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 50 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaAttributes()));
            
            #line default
            #line hidden
            this.Write("/>\r\n    ");
            
            #line 51 "OpenQuestionContentTemplate.tt"
 } else if (Question.Rows == 1) { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 52 "OpenQuestionContentTemplate.tt"
   var className = Question.Columns > 0 ? "cf-text-box--no-limit" : ""; 
            
            #line default
            #line hidden
            this.Write("    <input type=\"text\" class=\"cf-open-answer__input cf-text-box ");
            
            #line 53 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(className));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 53 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 53 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 53 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 53 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Size()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 53 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 53 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaAttributes()));
            
            #line default
            #line hidden
            this.Write("/>\r\n    ");
            
            #line 54 "OpenQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 55 "OpenQuestionContentTemplate.tt"
   var className = Question.Columns > 0 ? "cf-text-area--no-limit" : ""; 
            
            #line default
            #line hidden
            this.Write("    <textarea class=\"cf-open-answer__input cf-text-area ");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(className));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-area")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Rows()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Cols()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaAttributes()));
            
            #line default
            #line hidden
            this.Write(">");
            
            #line 56 "OpenQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("</textarea>\r\n    ");
            
            #line 57 "OpenQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
    #pragma warning restore 1591
}
#pragma warning restore 1591
