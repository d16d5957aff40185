using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    #line 1 "Templates/Bundles/v1/Templates/RankingQuestionContentTemplate.diff.cshtml"

using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "Web/ResponsiveRendering/Bundles/v1/Templates/RankingQuestionContentTemplate.diff.cshtml"
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class RankingQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.RankingViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IMultiColumnsTemplate
    {
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;
        
        public RankingQuestionContentTemplate(RankingViewModel model) : base(model)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(model);
        }  
        
        private string OtherTabIndex(AnswerViewModel answer)
        {
            if (!IsSelected(answer))
                return "-1";
            return "0";
        }
        
        private string OtherHidden(AnswerViewModel answer)
        {
            if (!IsSelected(answer))
                return "true";
            return "false";
        }
        
        private string Value(AnswerViewModel answer)
        {
            if (Question.Values.ContainsKey(answer.Code))
                return Question.Values[answer.Code].ToString().Encode();
            return null;
        }
        
        private string OtherValue(AnswerViewModel answer)
        {
            if (Question.OtherValues.ContainsKey(answer.Code))
                return Question.OtherValues[answer.Code].Encode();
            return null;
        }
        
        private string RankText(AnswerViewModel answer)
        {
            var value = Value(answer);
            
            if (string.IsNullOrWhiteSpace(value))
                return "-";
            return value.Encode();
        }
        
        private bool IsSelected(AnswerViewModel answer)
        {
            return Question.Values.ContainsKey(answer.Code);
        }

        private bool IsOther(AnswerViewModel answer)
        {
            return answer.Other != null;
        }

        
        public bool IsMultiColumns
        {
            get
            {
                return _multiColumnsHelper.IsMultiColumns;
            }
        }
        public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }
        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }
        public override string TransformText()
        {
            this.Write("\r\n");

var multicolumnsClass = IsMultiColumns ? "cf-list--multi-columns" : "";
var compactClass = IsMultiColumns ? "" : "cf-list--compact";

            this.Write(" \r\n<div class=\"cf-list ");
            this.Write(this.ToStringHelper.ToStringWithCulture(compactClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(multicolumnsClass));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            this.Write(">\r\n    ");
 foreach (var answer in Question.Answers) { 
            this.Write("    ");

    var ariaPressed = IsSelected(answer) ? "true" : "false";
    
            this.Write("    ");

    var selectedClass = IsSelected(answer) ? "cf-ranking-answer--selected" : "";
    
            this.Write("    ");

        var answerGroup = answer.GetGroup(Question.AnswerGroups);
    
            this.Write("    ");

            if(answer.IsFirstInGroup(Question.AnswerGroups))
            {
        
            this.Write("         ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, answerGroup)));
            this.Write("\r\n    ");
     
            } 
            
            
            this.Write("    \r\n    ");
 if (!Question.IsAccessible) 
    { 
            this.Write("    <div class=\"cf-list__item cf-ranking-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            this.Write(" tabindex=\"0\" role=\"button\" aria-pressed=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ariaPressed));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
            this.Write(">\r\n        <div class=\"cf-ranking-answer__rank\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(RankText(answer)));
            this.Write("</div>\r\n        <div class=\"cf-ranking-answer__content\">\r\n            ");
 if (IsOther(answer)) { 
            this.Write("            <input class=\"cf-text-box cf-text-box--text-aligned cf-ranking-answer__other-input ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" type=\"text\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write("id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            this.Write("\" autocomplete=\"off\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            this.Write(" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
            this.Write("\"/>\r\n            ");
 } else { 
            this.Write("            <div class=\"cf-ranking-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n            ");
 } 
            this.Write("        </div>\r\n    </div>\r\n    ");
 } else { 
            this.Write("    <div class=\"cf-list__item\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
            this.Write(">\r\n        <div class=\"cf-ranking-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.StyleName));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-answer")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\" tabindex=\"0\" role=\"button\" aria-pressed=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ariaPressed));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
            this.Write(">\r\n            <div class=\"cf-ranking-answer__rank\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(RankText(answer)));
            this.Write("</div>\r\n            <div class=\"cf-ranking-answer__content\">\r\n                <div class=\"cf-ranking-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n            </div>\r\n        </div>\r\n        ");
 if(IsOther(answer)) { 
            this.Write("        <div class=\"cf-ranking-answer-other ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-other")));
            this.Write("\">\r\n             <input class=\"cf-text-box ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" type=\"text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            this.Write("\" autocomplete=\"off\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
            this.Write(" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" />\r\n        </div>\r\n        ");
 } 
            this.Write("    </div>\r\n    ");
 } 
            this.Write("\r\n    ");
 if(answer.IsLastInGroup(Question.AnswerGroups)) { 
            this.Write("        ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(answerGroup)));
            this.Write("\r\n    ");
     } 
            this.Write("\r\n    ");
 } 
            this.Write("</div>\r\n\r\n<div class=\"cf-ranking-status ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-ranking-status")));
            this.Write("\" aria-live=\"polite\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.QuestionStatusText()));
            this.Write("</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
#line default
#line hidden
