namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerNumericListTemplate : Grid3DMobileInnerQuestionContentTemplate<NumericListViewModel>, IHtmlTemplate
    {
        private readonly string _totalSum;
        
        public InnerNumericListTemplate(NumericListViewModel question) : 
                base(question)
        {
            if (Question.AutoSum)
            {
                _totalSum = Question.GetTotalSum();
            }
        }
        
        private string GetAutoSumId()
        {
            return "mobile_" + Question.QuestionId + "_autosum";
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
            
            #line 65 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-grid-layout")));

            
            #line default
            #line hidden
            this.Write("\">\r\n\r\n    ");
            
            #line 67 ".\InnerNumericListTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 68 ".\InnerNumericListTemplate.tt"
Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.AnswerGroupViewModel answerGroup = answer.GetGroup(Question.AnswerGroups);

            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 69 ".\InnerNumericListTemplate.tt"
 if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 70 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderStart(Question, answerGroup)));

            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 71 ".\InnerNumericListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    <div class=\"cf-grid-layout__row cf-numeric-list-answer ");
            
            #line 73 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 73 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-numeric-list-answer")));

            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 73 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));

            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
            
            #line 75 ".\InnerNumericListTemplate.tt"
 if (answer.Other != null) { 
            
            #line default
            #line hidden
            this.Write("            <input type=\"text\" class=\"cf-numeric-list-answer__other-input cf-numeric-list-ans" +
                    "wer__other cf-text-box ");
            
            #line 76 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));

            
            #line default
            #line hidden
            this.Write(" cf-grid-layout__row-text-other\" id=\"");
            
            #line 76 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));

            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 76 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Encode(answer.Other.Value)));

            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 76 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 76 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));

            
            #line default
            #line hidden
            this.Write("/>\r\n            ");
            
            #line 77 ".\InnerNumericListTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-numeric-list-answer__text\" id=\"");
            
            #line 78 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));

            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 78 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(answer.Text));

            
            #line default
            #line hidden
            this.Write("</div>\r\n            ");
            
            #line 79 ".\InnerNumericListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control cf-numeric-list-answer__contr" +
                    "ol\">\r\n            ");
            
            #line 82 ".\InnerNumericListTemplate.tt"
 if (!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix)) { 
            
            #line default
            #line hidden
            this.Write("            <span class=\"cf-numeric-list-answer__input-prefix\">");
            
            #line 83 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));

            
            #line default
            #line hidden
            this.Write("</span>\r\n            ");
            
            #line 84 ".\InnerNumericListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-numeric-list-answer__input-wrapper\">\r\n                <inp" +
                    "ut type=\"number\" class=\"cf-numeric-list-answer__input cf-text-box cf-text-box--nu" +
                    "mber ");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-text-box")));

            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));

            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));

            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.ReadOnly(Question)));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Min(Question)));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.Max(Question)));

            
            #line default
            #line hidden
            this.Write("  ");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));

            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 86 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));

            
            #line default
            #line hidden
            this.Write("/>\r\n            </div>\r\n            ");
            
            #line 88 ".\InnerNumericListTemplate.tt"
 if (!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix)) { 
            
            #line default
            #line hidden
            this.Write("            <span class=\"cf-numeric-list-answer__input-suffix\">");
            
            #line 89 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));

            
            #line default
            #line hidden
            this.Write("</span>\r\n            ");
            
            #line 90 ".\InnerNumericListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n    </div>\r\n\r\n    ");
            
            #line 94 ".\InnerNumericListTemplate.tt"
 if (answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 95 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.GroupHelper.RenderEnd(answerGroup)));

            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 96 ".\InnerNumericListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 97 ".\InnerNumericListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 98 ".\InnerNumericListTemplate.tt"
 if (Question.AutoSum) { 
            
            #line default
            #line hidden
            this.Write("    <div class=\"cf-grid-layout__row cf-numeric-list-auto-sum ");
            
            #line 99 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.ViewModelExtensions.RTL(Question, "cf-numeric-list-auto-sum")));

            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-grid-layout__row-text\"><div class=\"cf-numeric-list-auto-" +
                    "sum__label\">");
            
            #line 100 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(Question.AutoSumTotalLabel));

            
            #line default
            #line hidden
            this.Write("</div></div>\r\n        <div class=\"cf-grid-layout__row-control\">\r\n            <div " +
                    " class=\"cf-numeric-list-auto-sum__value\" id=\"");
            
            #line 102 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(GetAutoSumId()));

            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 102 ".\InnerNumericListTemplate.tt"
Write(ToStringHelper.ToStringWithCulture(_totalSum));

            
            #line default
            #line hidden
            this.Write("</div>\r\n        </div>\r\n    </div>\r\n    ");
            
            #line 105 ".\InnerNumericListTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
