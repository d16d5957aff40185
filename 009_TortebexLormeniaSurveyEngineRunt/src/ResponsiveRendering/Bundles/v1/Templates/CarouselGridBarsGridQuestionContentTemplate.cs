using System;
using System.Linq;
using System.Security;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class CarouselGridBarsGridQuestionContentTemplate : CarouselGridQuestionContentTemplateBase<GridRatingViewModel>
    {
        string _backButtonMessage;
        string _nextButtonMessage;

        public CarouselGridBarsGridQuestionContentTemplate(GridRatingViewModel question, string backButtonMessage, string nextButtonMessage)
            : base(question)
        {
            _backButtonMessage = backButtonMessage;
            _nextButtonMessage = nextButtonMessage;
        }

        bool ExcludeNonScored
        {
            get { return Question.NonScaleItems.Any(); }
        }

        
        bool IsVisualSelected(AnswerViewModel answer, string scaleCode)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return false;
            }

            var scale = Question.Values[answer.Code];

            if(Question.ScaleItems.Contains(scaleCode) && Question.ScaleItems.Contains(scale))           
            {
                return Question.ScaleItems.IndexOf(scaleCode) <= Question.ScaleItems.IndexOf(scale);
            }

            return scale == scaleCode;
        }

        string Opacity(AnswerViewModel answer, string scaleCode)
        {
            var scales = Question.Scales.ToList();

            if (!IsVisualSelected(answer, scaleCode))
            {
                return "";
            }

            var scaleIndex = scales.FindIndex(scale => scale.Code == scaleCode) + 2;
            var scaleAmount = scales.Count + 1;

            var opacity = (double)scaleIndex / scaleAmount;
            return $"style=\"opacity:{opacity.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)};\"";
        }

        AnswerViewModel Scale(string scaleCode)
        {
            return Question.Scales.Single(x => x.Code == scaleCode);
        }

        string ScaleText(string scaleCode)
        {
            return Scale(scaleCode).Text;
        }
        string TabIndex(AnswerViewModel answer, string scaleCode)
        {
            var isEnabled = false;

            if (!Question.Values.ContainsKey(answer.Code))
            {
                isEnabled = Question.ScaleItems.First() == scaleCode;
            }
            else
            {
                isEnabled = IsSelected(answer, scaleCode);
            }
            if (!isEnabled)
            {
                return "-1";
            }

            return "0";
        }

        string GetStyleName(string scaleCode)
        {
            var scale = Question.Scales.FirstOrDefault(x => x.Code == scaleCode);
            return scale?.StyleName;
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
            Write("        <div class=\"cf-carousel__content-item ");
            Write(ToStringHelper.ToStringWithCulture(isCurrentContentClass));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
            Write("\">\r\n            <div class=\"cf-carousel-rating-grid-answer\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            Write("\">\r\n                <div class=\"cf-gb-single  ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-gb-single")));
            Write("\" role=\"radiogroup\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
            Write(">\r\n                    <div class=\"cf-gb-single__scale-container\">\t\r\n               " +
        "         ");
 if(Question.HasLabelPanel) { 
            Write("                        <div class=\"cf-gb-single__scale-label-panel cf-label-pan" +
        "el ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
            Write("\" aria-hidden=\"true\">\r\n                            <span class=\"cf-label-panel__la" +
        "bel cf-label-panel__label--min\">");
            Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
            Write("</span>\r\n                            <span class=\"cf-label-panel__label cf-label" +
        "-panel__label--max\">");
            Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
            Write("</span>\r\n                        </div>\r\n                        ");
 } 
            Write("\r\n                        <div class=\"cf-gb-single__scale-texts\" aria-hidden=\"true\"" +
        ">\r\n                            ");
 foreach(var scaleCode in Question.ScaleItems) { 
            Write(" \r\n                            ");
 var isVisualSelectedScaleTextClass = IsVisualSelected(answer, scaleCode) ? "cf-gb-single__scale-text--selected" : ""; 
            Write("                            <div class=\"cf-gb-single__scale-text ");
            Write(ToStringHelper.ToStringWithCulture(isVisualSelectedScaleTextClass));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ScaleTextId(answer, scaleCode)));
            Write("\">");
            Write(ToStringHelper.ToStringWithCulture(ScaleText(scaleCode)));
            Write("</div>\r\n                            ");
 } 
            Write("                        </div>\r\n\r\n                        <div class=\"cf-gb-single" +
        "__scale\">\r\n                            ");
 foreach(var scaleCode in Question.ScaleItems) { 
            Write(" \r\n                            ");
 var isVisualSelectedScaleItemClass = IsVisualSelected(answer, scaleCode) ? "cf-gb-single__scale-item--selected" : ""; 
            Write("                            ");
 var isSelected = IsSelected(answer, scaleCode) ? "true" : "false"; 
            Write("                            <span class=\"cf-gb-single__scale-item ");
            Write(ToStringHelper.ToStringWithCulture(isVisualSelectedScaleItemClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(Opacity(answer, scaleCode)));
            Write(" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scaleCode)));
            Write("\" role=\"radio\" aria-checked=\"");
            Write(ToStringHelper.ToStringWithCulture(isSelected));
            Write("\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode() + " " + ScaleText(scaleCode).Encode()));
            Write("\"></span>\r\n                            ");
 } 
            Write("                        </div>\t\r\n                    </div>\r\n\r\n                    " +
        "");
 if(ExcludeNonScored) {

            Write("                    <div class=\"cf-gb-single__na\">\r\n                        ");
 foreach(var scaleCode in Question.NonScaleItems) {
                        Write(" \r\n                        ");
 var isVisualSelectedScaleItemClass = IsSelected(answer, scaleCode) ? "cf-gb-single__na-item--selected" : ""; 
            Write("                        ");
 var isSelected = IsSelected(answer, scaleCode) ? "true" : "false"; 
            Write("                        ");
 var text = ScaleText(scaleCode); 
            Write("                        <div class=\"cf-gb-single__na-item ");
            Write(ToStringHelper.ToStringWithCulture(isVisualSelectedScaleItemClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scaleCode)));
            Write("\" role=\"radio\" aria-checked=\"");
            Write(ToStringHelper.ToStringWithCulture(isSelected));
            Write("\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode() + " " + text.Encode()));
            Write("\">");
            Write(ToStringHelper.ToStringWithCulture(text));
            Write("</div>\r\n                        ");
 } 
            Write("                    </div>\r\n                    ");
 } 
            Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
 } 
            Write("    </div>\r\n</div>");
            return ((object)(this.GenerationEnvironment)).ToString();
        }
    }
}
