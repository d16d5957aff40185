using System.Linq;
using System.Security;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class CarouselGridQuestionContentTemplate : CarouselGridQuestionContentTemplateBase<GridViewModel>
    {
        string _backButtonMessage;
        string _nextButtonMessage;

        public CarouselGridQuestionContentTemplate(GridViewModel question, string backButtonMessage, string nextButtonMessage): base(question)
	    {
            _backButtonMessage = backButtonMessage;
            _nextButtonMessage = nextButtonMessage;
        }

        string RenderAnswerImages(AnswerViewModel answer, AnswerViewModel scale)
        {
            return new AnswerImagesTemplate(ScaleId(answer, scale), scale, true, IsSelected(answer, scale), "0", answer.Text + " " + scale.Text).Render();
        }

        string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            var isEnabled = false;
            if (!Question.Values.ContainsKey(answer.Code))
            {
                isEnabled = Question.Scales.First().Code == scale.Code;
            }
            else
            {
                isEnabled = IsSelected(answer, scale);
            }
            if (!isEnabled)
            {
                return "-1";
            }

            return "0";
        }

        public override string TransformText()
        {
            Write("\r\n");
            Write("<div class=\"cf-carousel ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-carousel")));
            Write("\">\r\n    <div class=\"cf-carousel__control\">\r\n        <div class=\"cf-carousel__control-" +
        "row\">\r\n            ");
 var backNavigationDisabled = IsFirst(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : ""; 
            Write("            ");
 var backNavigationTabindex = IsFirst(_currentAnswerCode) ? "-1" : "0"; 
            Write("            ");
 var backNavigationAriaHidden = IsFirst(_currentAnswerCode) ? "true" : "false"; 
            Write("            ");
 var nextNavigationDisabled = IsLast(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : ""; 
            Write("            ");
 var nextNavigationTabindex = IsLast(_currentAnswerCode) ? "-1" : "0"; 
            Write("            ");
 var nextNavigationAriaHidden = IsLast(_currentAnswerCode) ? "true" : "false"; 
            Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-" +
        "button--back ");
            Write(ToStringHelper.ToStringWithCulture(backNavigationDisabled));
            Write("\" role=\"button\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(_backButtonMessage));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(backNavigationTabindex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(backNavigationAriaHidden));
            Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");
 foreach(var answer in Question.Answers) { 
            Write("            ");
 var textHiddenForScreenReader = IsCurrent(answer.Code) ? "false" : "true"; 
            Write("            ");
 var isCurrentTextClass = IsCurrent(answer.Code) ? "cf-carousel__text--current" : ""; 
            Write("                <div class=\"cf-carousel__text ");
            Write(ToStringHelper.ToStringWithCulture(isCurrentTextClass));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(CarouselTextItemId(answer)));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(textHiddenForScreenReader));
            Write("\">\r\n                ");
 if(answer.Other == null) { 
            Write("                    <span id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            Write("\">");
            Write(ToStringHelper.ToStringWithCulture(answer.Text));
            Write("</span>\r\n                ");
 } else { 
            Write("                    <input type=\"text\" class=\"cf-text-box cf-carousel__text-other" +
        " ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            Write("\" value=\"");
            Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
            Write("\" placeholder=\"");
            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            Write(" />\r\n                ");
 } 
            Write(" \r\n                </div>\r\n            ");
 } 
            Write("            </div>\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__" +
        "navigation-button--next ");
            Write(ToStringHelper.ToStringWithCulture(nextNavigationDisabled));
            Write("\" role=\"button\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(_nextButtonMessage));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(nextNavigationTabindex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(nextNavigationAriaHidden));
            Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\" role=\"navigation\">\r\n" +
        "        ");
 foreach(var answer in Question.Answers) {
            Write("            ");
 var isCurrentPagingClass = IsCurrent(answer.Code) ? "cf-carousel__paging-item--current" : "";
            Write("            ");
 var isCompletePagingClass = IsComplete(answer.Code) ? "cf-carousel__paging-item--complete" : "";
            Write("            ");
 var isCurrent = IsCurrent(answer.Code) ? "true" : "false";
            Write("            <div class=\"cf-carousel__paging-item ");
            Write(ToStringHelper.ToStringWithCulture(isCompletePagingClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(isCurrentPagingClass));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(CarouselPagingItemId(answer)));
            Write("\" role=\"button\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            Write("\" aria-pressed=\"");
            Write(ToStringHelper.ToStringWithCulture(isCurrent));
            Write("\" tabindex=\"0\"></div>\r\n        ");
 } 
            Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"p" +
        "olite\">\r\n    ");
 foreach(var answer in Question.Answers) { 
            Write("    ");
 var isCurrentContentClass = IsCurrent(answer.Code) ? "cf-carousel__content-item--current" : ""; 
            Write("    ");
 var isCurrentContentAriaHidden = IsCurrent(answer.Code) ? "false" : "true";
            Write("        <div class=\"cf-carousel__content-item ");
            Write(ToStringHelper.ToStringWithCulture(isCurrentContentClass));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(isCurrentContentAriaHidden));
            Write("\">\r\n            <div class=\"cf-carousel-grid-answer\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            Write("\">\r\n                <div class=\"cf-list cf-list--inline-two-columns ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            Write("\" role=\"radiogroup\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
            Write(">\r\n                ");
 foreach(var scale in Question.Scales) { 
            Write("                    ");
 if(scale.ImagesSettings != null) { 
            Write("\r\n                    <div class=\"cf-list__item\">\r\n                        <div c" +
        "lass=\"cf-carousel-grid-scale-image-wrapper\">\r\n                            ");
            Write(ToStringHelper.ToStringWithCulture(RenderAnswerImages(answer, scale)));
            Write("\r\n                        </div>\r\n                    </div>\r\n\r\n                 " +
        "   ");
 } else { 
            Write("\r\n                    ");
 var isSelected = IsSelected(answer, scale) ? "true" : "false"; 
            Write("                    ");
 var isSelectedClass = IsSelected(answer, scale) ? "cf-answer-button--selected" : ""; 
            Write("                    <div class=\"cf-list__item cf-answer-button ");
            Write(ToStringHelper.ToStringWithCulture(isSelectedClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
            Write("\" role=\"radio\" aria-checked=\"");
            Write(ToStringHelper.ToStringWithCulture(isSelected));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
            Write(">\r\n                        <div class=\"cf-answer-button__text\">");
            Write(ToStringHelper.ToStringWithCulture(scale.Text));
            Write("</div>\r\n                    </div>\r\n\r\n                    ");
 } 
            Write("                ");
 } 
            Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
 } 
            Write("    </div>\r\n</div>");
            return ((object)(this.GenerationEnvironment)).ToString();
        }
    }
}
