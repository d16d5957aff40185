namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerOpenTextListTemplate : Grid3DMobileInnerQuestionContentTemplate<OpenTextListViewModel>, IHtmlTemplate
    {
        public InnerOpenTextListTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.OpenTextListViewModel question) : 
                base(question)
        {
        }
        
        private string Rows()
        {
            if (Question.Rows <= 0)
            {
                return string.Empty;
            }

            return string.Format("rows=\"{0}\"", Question.Rows);
        }
        private string Cols()
        {
            if (Question.Columns <= 0)
            {
                return string.Empty;
            }

            return string.Format("cols=\"{0}\"", Question.Columns);
        }
        private string Size()
        {
            if (Question.Columns <= 0)
            {
                return string.Empty;
            }

            return string.Format("size=\"{0}\"", Question.Columns);
        }
        private string GetEncodedAnswerValue(AnswerViewModel answer)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return string.Empty;
            }

            return Question.Values[answer.Code].Encode();
        }
        public override string TransformText()
        {
            
            #line default
            #line hidden
            this.Write("\r\n<div class=\"cf-grid-layout ");
            
            #line 62 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-grid-layout")));

            
            #line default
            #line hidden
            this.Write("\">\r\n    ");
            
            #line 63 ".\InnerOpenTextListTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 64 ".\InnerOpenTextListTemplate.tt"
Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerGroupViewModel answerGroup = answer.GetGroup(Question.AnswerGroups);

            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 65 ".\InnerOpenTextListTemplate.tt"
 if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 66 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderStart(Question, answerGroup)));

            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 67 ".\InnerOpenTextListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    <div class=\"cf-grid-layout__row ");
            
            #line 69 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 69 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));

            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
            
            #line 71 ".\InnerOpenTextListTemplate.tt"
 if (answer.Other != null) { 
            
            #line default
            #line hidden
            this.Write("            <input type=\"text\" class=\"cf-text-box ");
            
            #line 72 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));

            
            #line default
            #line hidden
            this.Write(" cf-grid-layout__row-text-other\" id=\"");
            
            #line 72 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));

            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 72 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Encode(answer.Other.Value)));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 72 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));

            
            #line default
            #line hidden
            this.Write(" placeholder=\"");
            
            #line 72 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));

            
            #line default
            #line hidden
            this.Write("\" />\r\n\t\t\t");
            
            #line 73 ".\InnerOpenTextListTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("            <div id=\"");
            
            #line 74 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));

            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 74 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text));

            
            #line default
            #line hidden
            this.Write("</div>\r\n            ");
            
            #line 75 ".\InnerOpenTextListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control cf-open-list-answ" +
                    "er__control\">\r\n            ");
            
            #line 78 ".\InnerOpenTextListTemplate.tt"
 if (!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix)) { 
            
            #line default
            #line hidden
            this.Write("            <span class=\"cf-open-list-answer__input-prefix\">");
            
            #line 79 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));

            
            #line default
            #line hidden
            this.Write("</span>\r\n            ");
            
            #line 80 ".\InnerOpenTextListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-open-list-answer__input-wrapper\">\r\n                ");
            
            #line 82 ".\InnerOpenTextListTemplate.tt"
 if (Question.Rows > 1) { 
            
            #line default
            #line hidden
            this.Write("                ");
            
            #line 83 ".\InnerOpenTextListTemplate.tt"
 var noLimit = Question.Columns > 0 ? "cf-text-area--no-limit" : ""; 
            
            #line default
            #line hidden
            this.Write("                <textarea class=\"cf-open-list-answer__input cf-text-area ");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-area")));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(noLimit));

            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Rows()));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Cols()));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));

            
            #line default
            #line hidden
            this.Write(">");
            
            #line 84 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));

            
            #line default
            #line hidden
            this.Write("</textarea>\r\n                ");
            
            #line 85 ".\InnerOpenTextListTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("                ");
            
            #line 86 ".\InnerOpenTextListTemplate.tt"
 var noLimit = Question.Columns > 0 ? "cf-text-box--no-limit" : ""; 
            
            #line default
            #line hidden
            this.Write("                <input type=\"text\" class=\"cf-open-list-answer__input cf-text-box ");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(noLimit));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));

            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));

            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Size()));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 87 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));

            
            #line default
            #line hidden
            this.Write(" />\r\n                ");
            
            #line 88 ".\InnerOpenTextListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            </div>\r\n            ");
            
            #line 90 ".\InnerOpenTextListTemplate.tt"
 if (!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix)) { 
            
            #line default
            #line hidden
            this.Write("            <span class=\"cf-open-list-answer__input-suffix\">");
            
            #line 91 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));

            
            #line default
            #line hidden
            this.Write("</span>\r\n            ");
            
            #line 92 ".\InnerOpenTextListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n    </div>\r\n\r\n    ");
            
            #line 96 ".\InnerOpenTextListTemplate.tt"
 if (answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 97 ".\InnerOpenTextListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderEnd(answerGroup)));

            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 98 ".\InnerOpenTextListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 99 ".\InnerOpenTextListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
