#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "InnerSingleQuestionTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerSingleQuestionTemplate : Grid3DMobileInnerQuestionContentTemplate<SingleViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
    {

    #line default
    #line hidden
        public InnerSingleQuestionTemplate(SingleViewModel question):base(question)
        {
        }

        private bool IsSelected(AnswerViewModel answer)
        {
            return (!string.IsNullOrWhiteSpace(Question.Value) && Question.Value == answer.Code);
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-list ");
            
            #line 16 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            
            #line default
            #line hidden
            this.Write("\">\r\n\t");
            
            #line 17 "InnerSingleQuestionTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write(" \r\n    ");
 
            var selectedClass = IsSelected(answer) ? "cf-single-answer--selected" : "";
            
            #line default
            #line hidden
            this.Write("    ");
 
            var group = answer.GetGroup(Question.AnswerGroups);
            
            #line default
            #line hidden
            this.Write("\t\t");
            
            #line 21 "InnerSingleQuestionTemplate.tt"
 if(answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 22 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
            
            #line default
            #line hidden
            this.Write("\r\n\t\t");
            
            #line 23 "InnerSingleQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n\t\t<div class=\"cf-list__item cf-single-answer ");
            
            #line 24 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(selectedClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 24 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 24 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-single-answer")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 24 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n\t\t\t");
            
            #line 25 "InnerSingleQuestionTemplate.tt"
 if (answer.Other != null) {
            
            #line default
            #line hidden
            this.Write("                <input id=\"");
            
            #line 26 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" class=\"cf-single-answer__other-input cf-text-box ");
            
            #line 26 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 26 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 26 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 26 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n\t\t\t");
            
            #line 27 "InnerSingleQuestionTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t<div class=\"cf-single-answer__text\" id=\"");
            
            #line 28 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 28 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n\t\t\t");
            
            #line 29 "InnerSingleQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t</div>\r\n\r\n\t\t");
            
            #line 32 "InnerSingleQuestionTemplate.tt"
 if(answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 33 "InnerSingleQuestionTemplate.tt"
            this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
            
            #line default
            #line hidden
            this.Write("\r\n\t\t");
            
            #line 34 "InnerSingleQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 35 "InnerSingleQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
    #line default
    #line hidden
}
#pragma warning restore 1591
