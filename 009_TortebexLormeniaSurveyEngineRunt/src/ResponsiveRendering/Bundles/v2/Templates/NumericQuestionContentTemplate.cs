#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "NumericQuestionContentTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class NumericQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NumericViewModel>
    {
        public NumericQuestionContentTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NumericViewModel question)
            : base(question)
        {
            this.QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-numeric-answer\">\r\n    <input type=\"number\" class=\"cf-numeric-a" +
                    "nswer__input cf-text-box cf-text-box--number ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( QuestionInputId() ));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.Min()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.Max()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 12 "NumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            
            #line default
            #line hidden
            this.Write("/>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
    #pragma warning restore 1591
}
#pragma warning restore 1591
