namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerGridQuestionTemplate : Grid3DMobileInnerQuestionContentTemplate<GridViewModel>, IHtmlTemplate
    {
        public InnerGridQuestionTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.GridViewModel question) : 
                base(question)
        {
        }
        
        private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scale.Code;
        }
        private bool IsFirst(AnswerViewModel answer)
        {
            return answer.Code == Question.Answers.First().Code;
        }
        public override string TransformText()
        {
            
            #line default
            #line hidden
            this.Write("\r\n<div class=\"cf-grid-wrapper\">\r\n    <div class=\"cf-grid ");
            
            #line 54 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-grid")));

            
            #line default
            #line hidden
            this.Write(" cf-grid-layout ");
            
            #line 54 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-grid-layout")));

            
            #line default
            #line hidden
            this.Write("\">\r\n\r\n\t    ");
            
            #line 56 ".\InnerGridQuestionTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 57 ".\InnerGridQuestionTemplate.tt"
Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerGroupViewModel answerGroup = answer.GetGroup(Question.AnswerGroups);

            
            #line default
            #line hidden
            this.Write("\t    ");
            
            #line 58 ".\InnerGridQuestionTemplate.tt"
 if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 59 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderStart(Question, answerGroup)));

            
            #line default
            #line hidden
            this.Write("\r\n\t    ");
            
            #line 60 ".\InnerGridQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n\t    <div class=\"cf-grid-layout__row\" id=\"");
            
            #line 62 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));

            
            #line default
            #line hidden
            this.Write("\">\r\n            <div class=\"cf-grid-layout__row-text\">\r\n                ");
            
            #line 64 ".\InnerGridQuestionTemplate.tt"
 if (answer.Other != null) { 
            
            #line default
            #line hidden
            this.Write("                <input class=\"cf-text-box ");
            
            #line 65 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));

            
            #line default
            #line hidden
            this.Write("\" type=\"text\" id=\"");
            
            #line 66 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));

            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 66 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Encode(answer.Other.Value)));

            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 66 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 66 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));

            
            #line default
            #line hidden
            this.Write(" />\r\n\t\t        ");
            
            #line 67 ".\InnerGridQuestionTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("                <div id=\"");
            
            #line 68 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));

            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 68 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text));

            
            #line default
            #line hidden
            this.Write("</div>\r\n\t\t        ");
            
            #line 69 ".\InnerGridQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            </div>\r\n            <div class=\"cf-grid-layout__row-control\">\r\n                <div class=\"cf-list ");
            
            #line 71 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-list")));

            
            #line default
            #line hidden
            this.Write("\">\r\n                    ");
            
            #line 72 ".\InnerGridQuestionTemplate.tt"
 foreach (var scale in Question.Scales) { 
            
            #line default
            #line hidden
            this.Write("                    ");
            
            #line 73 ".\InnerGridQuestionTemplate.tt"
 var selected = IsSelected(answer, scale) ? "cf-single-answer--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("\r\n                    <div class=\"cf-list__item cf-single-answer ");
            
            #line 74 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(selected));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 74 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(scale.StyleName));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 74 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-single-answer")));

            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 74 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));

            
            #line default
            #line hidden
            this.Write("\">\r\n\t\t\t\t\t\t<div class=\"cf-single-answer__text\">");
            
            #line 75 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(scale.Text));

            
            #line default
            #line hidden
            this.Write("</div>\r\n\t\t\t\t\t</div>\r\n\r\n                    ");
            
            #line 77 ".\InnerGridQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n\r\n\t    ");
            
            #line 81 ".\InnerGridQuestionTemplate.tt"
 if (answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 82 ".\InnerGridQuestionTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderEnd(answerGroup)));

            
            #line default
            #line hidden
            this.Write("\r\n\t    ");
            
            #line 83 ".\InnerGridQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n\t    ");
            
            #line 84 ".\InnerGridQuestionTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    </div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
