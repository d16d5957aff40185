#pragma warning disable 436
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
 
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class StarRatingSingleQuestionContentTemplate : QuestionContentTemplate<SingleRatingViewModel>
    {
        
        public StarRatingSingleQuestionContentTemplate(SingleRatingViewModel question) : 
                base(question)
        {
        }
        
        private bool ExcludeNonScored 
        {
            get { return Question.NonScaleItems.Any(); }
        }
        
        private bool IsSelected(string answerCode)
        {
            if (Question.ScaleItems.Contains(answerCode))
                return (Question.ScaleItems.IndexOf(answerCode) <= Question.ScaleItems.IndexOf(Question.Value));
            return Question.Value == answerCode;
        }
        
        private bool IsChecked(string answerCode)
        {
            return Question.Value == answerCode;
        }
        
        private string TabIndex(string answerCode)
        {
            var showTabIndex = false;
            if (string.IsNullOrWhiteSpace(Question.Value))
            {
                showTabIndex = Question.ScaleItems.First() == answerCode;
            }
            else
            {
                showTabIndex = IsChecked(answerCode);
            }
            return (showTabIndex) ? "0" : "-1";
        }
        
        private string AnswerText(string answerCode)
        {
            return Question.Answers.Single(x => x.Code == answerCode).Text;
        }
        
        private AnswerViewModel GetAnswerByCode(string answerCode)
        {
            return Question.Answers.FirstOrDefault(answer => answer.Code == answerCode);
        }
        
        private string GetStyleName(string answerCode)
        {
            return Question.Answers.FirstOrDefault(answer => answer.Code == answerCode)?.StyleName;
        }
        
        private string GetAnswerStyleAttr(AnswerViewModel answer)
        {
            if (IsSelected(answer.Code) && !String.IsNullOrEmpty(answer.BackgroundColor))
            {
                return "style=\"background-color:" + answer.BackgroundColor +
                       "; border-color:" + answer.BackgroundColor + "; color:" +
                       answer.BackgroundColor + "\"";
            }
            
            return "";
        }
        
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-sr-single  ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-sr-single")));
            this.Write("\" role=\"radiogroup\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            this.Write(">\r\n    <div class=\"cf-sr-single__scale-container\">\t\r\n        ");
             if (Question.HasLabelPanel) { 
            this.Write("        <div class=\"cf-sr-single__scale-label-panel cf-label-panel ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-label-panel")));
            this.Write("\" aria-hidden=\"true\">\r\n            <span class=\"cf-label-panel__label cf-label-" +
                    "panel__label--min\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MinLabel));
            this.Write("</span>\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--m" +
                    "ax\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MaxLabel));
            this.Write("</span>\r\n        </div>\r\n        ");
             } 
            this.Write("\r\n        <div class=\"cf-sr-single__scale cf-star-rating-scale ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-star-rating-scale")));
            this.Write("\">\r\n            ");
             foreach (var answerCode in Question.ScaleItems) { 
            this.Write(" \r\n            ");
             var isSelected = IsSelected(answerCode) ? "cf-star-rating-item--selected" : "";
            this.Write("            ");
            var isChecked = IsChecked(answerCode) ?  "true" : "false";
            this.Write("            ");
 var answer = GetAnswerByCode(answerCode);
            this.Write("            <div class=\"cf-star-rating-scale__item\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                <div class=\"cf-star-rating-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isSelected));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(answerCode)));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer)));
            this.Write("  tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answerCode)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(isChecked));
            this.Write("\" aria-label=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
            this.Write("\"></div>\r\n            </div>\r\n            ");
             } 
            this.Write("        </div>\t\r\n    </div>\r\n\r\n    ");
             if (ExcludeNonScored) { 
            this.Write("    <div class=\"cf-sr-single__non-scored-list\">\r\n        <div class=\"cf-list cf-l" +
                    "ist--compact\">\r\n            ");
             foreach (var answerCode in Question.NonScaleItems) { 
            this.Write(" \r\n            ");
             var isSelected = IsSelected(answerCode) ? "cf-radio-answer--selected" : "";
            this.Write("            ");
 var answer = GetAnswerByCode(answerCode);
            this.Write("            <div class=\"cf-list__item\">\r\n                <div class=\"cf-radio-answer  c" +
                    "f-radio-answer--small ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-radio-answer")));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isSelected));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(answerCode)));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answerCode)));
            this.Write("\">\r\n                    <div class=\"cf-radio-answer__control\">\r\n                  " +
                    "      ");
             var isCheckedCssModifier = IsSelected(answerCode) ? "cf-radio--selected" : "";
            this.Write("                        ");
            var isCheckedAriaState = IsSelected(answerCode) ?  "true" : "false";
            this.Write("                        <div class=\"cf-radio cf-radio--small ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isCheckedCssModifier));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer)));
            this.Write(" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(isCheckedAriaState));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answerCode)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
            this.Write("></div>\r\n                    </div>\r\n                    <div class=\"cf-radio-a" +
                    "nswer__content\">\r\n                        <div class=\"cf-radio-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answerCode)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</div>\r\n                    </div>\r\n                </div>\r\n            </d" +
                    "iv>\r\n            ");
             } 
            this.Write("        </div>\r\n    </div>\r\n    ");
             } 
            this.Write("</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
