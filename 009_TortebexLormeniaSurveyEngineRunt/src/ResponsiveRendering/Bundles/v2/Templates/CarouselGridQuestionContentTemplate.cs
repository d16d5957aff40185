using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class CarouselGridQuestionContentTemplate : CarouselGridQuestionContentTemplateBase<GridViewModel>
    {
        private string _backButtonMessage;
        private string _nextButtonMessage;

        public CarouselGridQuestionContentTemplate(GridViewModel question, string backButtonMessage, string nextButtonMessage) : base(question)
        {
            _backButtonMessage = backButtonMessage;
            _nextButtonMessage = nextButtonMessage;
        }

        private string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            bool isSelectedAnswer = false;
            if ((!Question.Values.ContainsKey(answer.Code)))
            {
                isSelectedAnswer = Question.Scales.First().Code == scale.Code;
            }
            else
            {
                isSelectedAnswer = IsSelected(answer, scale);
            }
            if ((!isSelectedAnswer))
            {
                return "-1";
            }
            return "0";
        }

        private string RenderImageScale(AnswerViewModel answer, AnswerViewModel scale)
        {
            return (new ImageControlTemplate(ScaleControlId(answer, scale), scale.ImagesSettings, scale.Text, IsSelected(answer, scale), scale.IsExclusive, "radio", TabIndex(answer, scale), Question.AriaReadOnly(), (answer.Text + (" " + scale.Text)))).Render();
        }

        private string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            if ((IsSelected(answer, scale) && (!string.IsNullOrEmpty(scale.BackgroundColor))))
            {
                return (("style=\"background-color:" + (scale.BackgroundColor + ("; border-color:" + (scale.BackgroundColor + "\"")))));
            }
            return ("");
        }

        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-carousel ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-carousel")));
            this.Write("\">\r\n    <div class=\"cf-carousel__control\">\r\n        <div class=\"cf-carousel__control-row\">\r\n            ");

            var backButtonDisabled = IsFirst(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
            this.Write("            ");
            var backButtonBlocked = IsFirst(_currentAnswerCode) ? "-1" : "0";
            this.Write("            ");
            var backButtonHidden = IsFirst(_currentAnswerCode) ? "true" : "false";
            this.Write("            ");
            var nextButtonDisabled = IsLast(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
            this.Write("            ");
            var nextButtonBlocked = IsLast(_currentAnswerCode) ? "-1" : "0";
            this.Write("            ");
            var nextButtonHidden = IsLast(_currentAnswerCode) ? "true" : "false";

            this.Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--back ");
            this.Write(this.ToStringHelper.ToStringWithCulture(backButtonDisabled));
            this.Write("\" role=\"button\" aria-label=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_backButtonMessage));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(backButtonBlocked));
            this.Write("\" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(backButtonHidden));
            this.Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");
 foreach (var answer in Question.Answers) { 
            this.Write("            ");

                var textHidden = IsCurrent(answer.Code) ? "false" : "true";
            this.Write("            ");
                var textCurrent = IsCurrent(answer.Code) ? "cf-carousel__text--current" : "";

            this.Write("                <div class=\"cf-carousel__text ");
            this.Write(this.ToStringHelper.ToStringWithCulture(textCurrent));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(CarouselTextItemId(answer)));
            this.Write("\" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(textHidden));
            this.Write("\">\r\n                ");
 if (answer.Other == null) { 
            this.Write("                    <span id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</span>\r\n                ");
 } else { 
            this.Write("                    <input type=\"text\" class=\"cf-text-box cf-carousel__text-other ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
            this.Write("\" placeholder=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            this.Write(" />\r\n                ");
 } 
            this.Write(" \r\n                </div>\r\n            ");
 } 
            this.Write("            </div>\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--next ");
            this.Write(this.ToStringHelper.ToStringWithCulture(nextButtonDisabled));
            this.Write("\" role=\"button\" aria-label=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_nextButtonMessage));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(nextButtonBlocked));
            this.Write("\" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(nextButtonHidden));
            this.Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\" role=\"navigation\">\r\n        ");
 foreach (var answer in Question.Answers) { 
            this.Write("            ");

                var pagingItemCurrent = IsCurrent(answer.Code) ? "cf-carousel__paging-item--current" : "";
            this.Write("            ");
                var pagingItemComplete = IsComplete(answer.Code) ? "cf-carousel__paging-item--complete" : "";
            this.Write("            ");
                var pagingHidden = IsCurrent(answer.Code) ? "true" : "false";

            this.Write("            <div class=\"cf-carousel__paging-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(pagingItemComplete));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(pagingItemCurrent));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(CarouselPagingItemId(answer)));
            this.Write("\" role=\"button\" aria-label=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
            this.Write("\" aria-pressed=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(pagingHidden));
            this.Write("\" tabindex=\"0\"></div>\r\n        ");
 } 
            this.Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"polite\">\r\n    ");
 foreach (var answer in Question.Answers) { 
            this.Write("    ");

                var itemCurrent = IsCurrent(answer.Code) ? "cf-carousel__content-item--current" : "";
            this.Write("    ");
                var itemHidden = IsCurrent(answer.Code) ? "false" : "true";

            this.Write("        <div class=\"cf-carousel__content-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(itemCurrent));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
            this.Write("\" aria-hidden=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(itemHidden));
            this.Write("\">\r\n            <div class=\"cf-carousel-grid-answer\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                <div class=\"cf-list cf-list--inline-two-columns ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            this.Write("\" role=\"radiogroup\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
            this.Write(">\r\n                ");
 foreach (var scale in Question.Scales) { 
            this.Write("                    <div class=\"cf-list__item\">\r\n                        ");
 if (scale.ImagesSettings != null) { 
            this.Write("\r\n                        ");

                            var imageSelected = IsSelected(answer, scale) ? "cf-image-answer--selected" : "";

            this.Write("                        <div class=\"cf-image-answer ");
            this.Write(this.ToStringHelper.ToStringWithCulture(imageSelected));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
            this.Write("\">\r\n                            ");
            this.Write(this.ToStringHelper.ToStringWithCulture(RenderImageScale(answer, scale)));
            this.Write("\r\n                        </div>\r\n\r\n                        ");
 } else { 
            this.Write("\r\n                        ");

                            var answerSelected = IsSelected(answer, scale) ? "cf-button-answer--selected" : "";

            this.Write("                        <div class=\"cf-button-answer cf-button-answer--carousel ");
            this.Write(this.ToStringHelper.ToStringWithCulture(answerSelected));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
            this.Write("\">\r\n                            ");

                                var controlSelected = IsSelected(answer, scale) ? "cf-button--selected" : "";
            this.Write("                            ");
                                var controlChecked = IsSelected(answer, scale) ? "true" : "false";

            this.Write("                            <div id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleControlId(answer, scale)));
            this.Write("\" class=\"cf-button ");
            this.Write(this.ToStringHelper.ToStringWithCulture(controlSelected));
            this.Write(" cf-button-answer__button\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, scale)));
            this.Write(" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(controlChecked));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerAndScaleTextsAttr(answer, scale)));
            this.Write(">\r\n                                <div class=\"cf-button-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleTextId(answer, scale)));
            this.Write("\">\r\n                                    ");
            this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
            this.Write("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n\r\n                        ");
 } 
            this.Write("                    </div>   \r\n                ");
 } 
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
 } 
            this.Write("    </div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
