namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerMultiQuestionTemplate : Grid3DMobileInnerQuestionContentTemplate<MultiViewModel>, IHtmlTemplate
    {
        public InnerMultiQuestionTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.MultiViewModel question) : 
                base(question)
        {
        }
        
        private bool IsSelected(AnswerViewModel answer)
        {
            return Question.Values.Contains(answer.Code);
        }
        public override string TransformText()
        {
            
            #line default
            #line hidden
            this.Write("\r\n<div class=\"cf-list ");
            
            #line 49 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-list")));

            
            #line default
            #line hidden
            this.Write("\">\r\n\t");
            
            #line 50 ".\InnerMultiQuestionTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 51 ".\InnerMultiQuestionTemplate.tt"
 var selected = IsSelected(answer) ? "cf-multi-answer--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 52 ".\InnerMultiQuestionTemplate.tt"
 var exclusive = answer.IsExclusive ? "cf-multi-answer--exclusive" : ""; 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 53 ".\InnerMultiQuestionTemplate.tt"
Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerGroupViewModel group = answer.GetGroup(Question.AnswerGroups);

            
            #line default
            #line hidden
            this.Write("\r\n\t\t");
            
            #line 54 ".\InnerMultiQuestionTemplate.tt"
 if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 55 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderStart(Question, group)));

            
            #line default
            #line hidden
            this.Write("\r\n\t\t");
            
            #line 56 ".\InnerMultiQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n\t\t<div class=\"cf-list__item cf-multi-answer ");
            
            #line 58 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(selected));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 58 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(exclusive));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 58 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 58 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-multi-answer")));

            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 58 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));

            
            #line default
            #line hidden
            this.Write("\">\r\n\t\t\t");
            
            #line 59 ".\InnerMultiQuestionTemplate.tt"
 if (answer.Other != null) { 
            
            #line default
            #line hidden
            this.Write("                <input id=\"");
            
            #line 60 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));

            
            #line default
            #line hidden
            this.Write("\" type=\"text\" class=\"cf-multi-answer__other-input cf-text-box ");
            
            #line 60 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));

            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 60 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Encode(answer.Other.Value)));

            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 60 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 60 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));

            
            #line default
            #line hidden
            this.Write(" />\r\n\t\t\t");
            
            #line 61 ".\InnerMultiQuestionTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("\t\t\t\t<div class=\"cf-multi-answer__text\" id=\"");
            
            #line 62 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));

            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 62 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text));

            
            #line default
            #line hidden
            this.Write("</div>\r\n\t\t\t");
            
            #line 63 ".\InnerMultiQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\t\t</div>\r\n\r\n\t\t");
            
            #line 66 ".\InnerMultiQuestionTemplate.tt"
 if (answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 67 ".\InnerMultiQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderEnd(group)));

            
            #line default
            #line hidden
            this.Write("\r\n\t\t");
            
            #line 68 ".\InnerMultiQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 69 ".\InnerMultiQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
