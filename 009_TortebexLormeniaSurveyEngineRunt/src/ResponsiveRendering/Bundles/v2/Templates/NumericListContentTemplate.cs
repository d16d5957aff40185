#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates {
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "NumericListContentTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class NumericListContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IMultiColumnsTemplate, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate {
        
        private readonly Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NumericListViewModel Question;
        private readonly Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers.INodeIdProvider _nodeIdProvider;

        private readonly Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers.AccessibilityHelper _accessibilityHelper;

        private Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers.INodeIdProvider ID { get { return _nodeIdProvider; } }
        private Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers.AccessibilityHelper ACC { get { return _accessibilityHelper; } }

        private readonly Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.MultiColumnsTemplateHelper _multiColumnsHelper;
        private readonly string _totalSum;

        public NumericListContentTemplate(Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.NumericListViewModel question, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers.INodeIdProvider nodeIdProvider)
        {
            Question = question;
            _nodeIdProvider = nodeIdProvider;
            _accessibilityHelper = new Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers.AccessibilityHelper(question, nodeIdProvider);
            _multiColumnsHelper = new Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.MultiColumnsTemplateHelper(this.Question);
            if (this.Question.AutoSum)
            {
                _totalSum = Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features.FeatureExtensions.GetTotalSum(Question);
            }
        }

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        private bool IsSelected(Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
        {
            return Question.Values.ContainsKey(answer.Code);
        }

        private bool IsDisabled(Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
        {
            return (Question.Values.Count >= Question.MultiCount.Equal || Question.Values.Count >= Question.MultiCount.Max) && !IsSelected(answer);
        }

        private string GetEncodedAnswerValue(Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return string.Empty;
            }
            return Question.Values[answer.Code].Encode();
        }   
        
         public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }
        
        public string GetStyleForGridItem(Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }
        
        private string GetAnswerColorStyle(Web.ResponsiveRendering.ViewModels.AnswerViewModel answer)
        {
            if(!string.IsNullOrEmpty(answer.BackgroundColor))
                return "style=\"border-color:" + answer.BackgroundColor + "\" "; 
            return "";
        }

        public string Render()
        {
            return this.TransformText();
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText() {
            this.Write("\r\n");
            
            #line 47 "NumericListContentTemplate.tt"
   var multiColumnsClassName = IsMultiColumns ? "cf-grid-layout--multi-columns" : ""; 
   var rightTextClassName = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : ""; 
            
            #line default
            #line hidden
            this.Write("<div class=\"cf-grid-layout ");
            
            #line 49 "NumericListContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(rightTextClassName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 49 "NumericListContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 49 "NumericListContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(multiColumnsClassName));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 49 "NumericListContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            
            #line default
            #line hidden
            this.Write(">\r\n\r\n    ");
            
            #line 51 "NumericListContentTemplate.tt"
foreach(var answer in Question.Answers)
{
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 53 "NumericListContentTemplate.tt"
 var disabledClassName = IsDisabled(answer) ? "cf-numeric-list-answer--disabled" : ""; 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 54 "NumericListContentTemplate.tt"
 var group = answer.GetGroup(Question.AnswerGroups); 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 55 "NumericListContentTemplate.tt"
 if(answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("         ");
            
            #line 55 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( GroupHelper.RenderStart(Question, group) ));
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 55 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    <div class=\"cf-grid-layout__row cf-numeric-list-answer ");
            
            #line 56 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(disabledClassName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 56 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 56 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-numeric-list-answer")));
            
            #line default
            #line hidden
            this.Write("\"  id=\"");
            
            #line 56 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 56 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            
            #line default
            #line hidden
            this.Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
            
            #line 58 "NumericListContentTemplate.tt"
 if (answer.Other != null) { 
            
            #line default
            #line hidden
            this.Write("            <input type=\"text\" class=\"cf-numeric-list-answer__other-input cf-numeric" +
                    "-list-answer__other cf-text-box ");
            
            #line 59 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write(" cf-grid-layout__row-text-other\" id=\"");
            
            #line 59 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( ID.AnswerOtherId(answer) ));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 59 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( IsDisabled(answer) ? "disabled" : "" ));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 59 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 59 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 59 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 59 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
            
            #line default
            #line hidden
            this.Write("/>\r\n            ");
            
            #line 60 "NumericListContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-numeric-list-answer__text\" id=\"");
            
            #line 61 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( ID.AnswerTextId(answer) ));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 61 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            ");
            
            #line 62 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control\">\r\n            <d" +
                    "iv class=\"cf-affix-input-decorator ");
            
            #line 65 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-affix-input-decorator")));
            
            #line default
            #line hidden
            this.Write("\">\r\n                ");
            
            #line 66 "NumericListContentTemplate.tt"
 if(!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix)) { 
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-prefix\">");
            
            #line 67 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 68 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("                <div class=\"cf-affix-input-decorator__input-wrapper\">\r\n          " +
                    "          <input type=\"number\" class=\"cf-numeric-list-answer__input cf-text-box cf" +
                    "-text-box--number ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerInputId(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( IsDisabled(answer) ? "disabled" : "" ));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            
            #line default
            #line hidden
            this.Write("  ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.Min()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.Max()));
            
            #line default
            #line hidden
            this.Write("  ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 70 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
            
            #line default
            #line hidden
            this.Write("/>\r\n                </div>\r\n                ");
            
            #line 72 "NumericListContentTemplate.tt"
 if(!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix)) { 
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-suffix\">");
            
            #line 73 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 74 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            </div>\r\n        </div>\r\n        ");
            
            #line 77 "NumericListContentTemplate.tt"
 if (Question.AnswersHaveRightText) { 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right" +
                    "\">\r\n                <div class=\"cf-numeric-list-answer__text\" id=\"");
            
            #line 79 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( ID.AnswerRightTextId(answer) ));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 79 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.RightText));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            </div>\r\n        ");
            
            #line 81 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    </div>\r\n\r\n    ");
            
            #line 84 "NumericListContentTemplate.tt"
 if(answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 84 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture( GroupHelper.RenderEnd(group) ));
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 84 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 85 "NumericListContentTemplate.tt"
}
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 87 "NumericListContentTemplate.tt"
 if (Question.AutoSum) {
            
            #line default
            #line hidden
            this.Write("    <div class=\"cf-grid-layout__row cf-numeric-list-auto-sum ");
            
            #line 88 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-numeric-list-auto-sum")));
            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-grid-layout__row-text\"><div class=\"cf-numeric-list" +
                    "-auto-sum__label\">");
            
            #line 89 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.AutoSumTotalLabel));
            
            #line default
            #line hidden
            this.Write("</div></div>\r\n        <div class=\"cf-grid-layout__row-control\">\r\n            <d" +
                    "iv class=\"cf-affix-input-decorator ");
            
            #line 91 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-affix-input-decorator")));
            
            #line default
            #line hidden
            this.Write("\">\r\n                ");
            
            #line 92 "NumericListContentTemplate.tt"
 if (!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix)) { 
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-prefix\">");
            
            #line 93 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 94 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("                <div  class=\"cf-affix-input-decorator__input-wrapper\">\r\n       " +
                    "             <div class=\"cf-numeric-list-auto-sum__value\">");
            
            #line 96 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_totalSum));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                </div>\r\n                ");
            
            #line 98 "NumericListContentTemplate.tt"
 if (!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix)) { 
            
            #line default
            #line hidden
            this.Write("                <span class=\"cf-affix-input-decorator__input-suffix\">");
            
            #line 99 "NumericListContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 100 "NumericListContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            </div>\r\n        </div>\r\n    </div>\r\n    ");
            
            #line 105 "NumericListContentTemplate.tt"
}
            
            #line default
            #line hidden
            this.Write("\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
    #pragma warning restore 1591
}
#pragma warning restore 1591
