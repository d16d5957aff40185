#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "DropdownGridQuestionContentTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class DropdownGridQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.GridViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IMultiColumnsTemplate
    {
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;
        
        public DropdownGridQuestionContentTemplate(GridViewModel question) : base(question)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
        }
        
        bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scale.Code;
        }
        
        public bool IsMultiColumns
        {
            get { return _multiColumnsHelper.IsMultiColumns; }
        }
        
        public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }
        
        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }
        
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n");
            
            #line 38 "DropdownGridQuestionContentTemplate.tt"
  var containerStyle = IsMultiColumns ? "cf-grid-layout--multi-columns" : ""; 
            
            #line default
            #line hidden
            
            #line 39 "DropdownGridQuestionContentTemplate.tt"
 var rowTextRightClass = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : ""; 
            
            #line default
            #line hidden
            this.Write(" \r\n<div class=\"cf-grid-layout ");
            
            #line 40 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(rowTextRightClass));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 40 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 40 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(containerStyle));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 40 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            
            #line default
            #line hidden
            this.Write(">\r\n\r\n    ");
            
            #line 42 "DropdownGridQuestionContentTemplate.tt"
 foreach (var answer in Question.Answers) { 
            
            #line default
            #line hidden
            this.Write(" \r\n\r\n    ");
            
            #line 44 "DropdownGridQuestionContentTemplate.tt"
  
        var group = answer.GetGroup(Question.AnswerGroups);
    
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 46 "DropdownGridQuestionContentTemplate.tt"
 if (answer.IsFirstInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 47 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 48 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    <div class=\"cf-grid-layout__row cf-dd-grid-answer ");
            
            #line 49 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 49 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 49 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            
            #line default
            #line hidden
            this.Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
            
            #line 51 "DropdownGridQuestionContentTemplate.tt"
 if (answer.Other != null) { 
            
            #line default
            #line hidden
            this.Write("            <input class=\"cf-dd-grid-answer__other cf-text-box cf-grid-layout__row" +
                    "-text-other ");
            
            #line 52 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" type=\"text\" id=\"");
            
            #line 52 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 52 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 52 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 52 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 52 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" />\r\n            ");
            
            #line 53 "DropdownGridQuestionContentTemplate.tt"
 } else { 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-dd-grid-answer__text\" id=\"");
            
            #line 54 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 54 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            ");
            
            #line 55 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control\">\r\n            <" +
                    "select class=\"cf-dropdown ");
            
            #line 58 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dropdown")));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 58 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" id=\"");
            
            #line 58 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 58 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 58 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
            
            #line default
            #line hidden
            this.Write(">\r\n                <option class=\"cf-dropdown__item\" value=\"\">");
            
            #line 59 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.DropdownTitle));
            
            #line default
            #line hidden
            this.Write("</option>\r\n\r\n                ");
            
            #line 61 "DropdownGridQuestionContentTemplate.tt"
 foreach (var child in Question.Scales) { 
            
            #line default
            #line hidden
            this.Write(" \r\n\r\n                ");
            
            #line 63 "DropdownGridQuestionContentTemplate.tt"
 if (child.IsFirstInGroup(Question.ScaleGroups)) { 
            
            #line default
            #line hidden
            this.Write("                <optgroup label=\"");
            
            #line 64 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(child.GetGroup(Question.ScaleGroups).Title));
            
            #line default
            #line hidden
            this.Write("\">\r\n                ");
            
            #line 65 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n                ");
            
            #line 66 "DropdownGridQuestionContentTemplate.tt"
 string selectedClass = IsSelected(answer, child) ? "cf-dropdown__item--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("                ");
            
            #line 67 "DropdownGridQuestionContentTemplate.tt"
 string selected =  IsSelected(answer, child) ? "selected" : "" ; 
            
            #line default
            #line hidden
            this.Write("                <option class=\"cf-dropdown__item ");
            
            #line 68 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 68 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(selected));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 68 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(child.Code));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 68 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(child.Text));
            
            #line default
            #line hidden
            this.Write("</option>\r\n\r\n                ");
            
            #line 70 "DropdownGridQuestionContentTemplate.tt"
 if (child.IsLastInGroup(Question.ScaleGroups)) { 
            
            #line default
            #line hidden
            this.Write("                </optgroup>\r\n                ");
            
            #line 72 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n                ");
            
            #line 73 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            </select>\r\n        </div>\r\n\r\n        ");
            
            #line 76 "DropdownGridQuestionContentTemplate.tt"
 if (Question.AnswersHaveRightText) { 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--righ" +
                    "t\">\r\n                <div class=\"cf-dd-grid-answer__text\" id=\"");
            
            #line 78 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerRightTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 78 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.RightText));
            
            #line default
            #line hidden
            this.Write("</div>\r\n            </div>\r\n        ");
            
            #line 80 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("    </div>\r\n\r\n    ");
            
            #line 83 "DropdownGridQuestionContentTemplate.tt"
 if (answer.IsLastInGroup(Question.AnswerGroups)) { 
            
            #line default
            #line hidden
            this.Write("         ");
            
            #line 84 "DropdownGridQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
            
            #line default
            #line hidden
            this.Write("\r\n\t");
            
            #line 85 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n    ");
            
            #line 86 "DropdownGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
    
    #line default
    #line hidden
}
#pragma warning restore 1591
