using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class CarouselHorizontalRatingScaleGridQuestionContentTemplate : CarouselGridQuestionContentTemplateBase<GridRatingViewModel>
    {
        private string _backButtonMessage;
        private string _nextButtonMessage;

        public CarouselHorizontalRatingScaleGridQuestionContentTemplate(GridRatingViewModel question, string backButtonMessage, string nextButtonMessage) : base(question)
        {
            _backButtonMessage = backButtonMessage;
            _nextButtonMessage = nextButtonMessage;
        }

        private bool ExcludeNonScored
        {
            get
            {
                return Question.NonScaleItems.Any();
            }
        }

        private AnswerViewModel Scale(string scaleCode)
        {
            return Question.Scales.Single(x => x.Code == scaleCode);
        }

        private string ScaleText(string scaleCode)
        {
            return Scale(scaleCode).Text;
        }

        private string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            bool isSelectedAnswer = false;
            if ((!Question.Values.ContainsKey(answer.Code)))
            {
                isSelectedAnswer = Question.ScaleItems.First() == scale.Code;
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

        private string GetStyleName(string scaleCode)
        {
            return Question.Scales.FirstOrDefault(scale => scale.Code == scaleCode)?.StyleName;
        }

        protected string GetAnswerStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
        {
            if ((IsSelected(answer, scale) && (!string.IsNullOrEmpty(scale.BackgroundColor))))
            {
                return (("style=\"background-color:" + (scale.BackgroundColor + ("; border-color:" + (scale.BackgroundColor + "\"")))));
            }
            return "";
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

            this.Write("        <div class=\"cf-carousel__content-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(itemCurrent));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
            this.Write("\">\r\n            <div class=\"cf-carousel-rating-grid-answer\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            this.Write("\">\r\n                <div class=\"cf-hrs-single ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-hrs-single")));
            this.Write("\" role=\"radiogroup\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
            this.Write(">\r\n                    <div class=\"cf-hrs-single__scale-container\">\t\r\n                        ");
 if (Question.HasLabelPanel) { 
            this.Write("                        <div class=\"cf-hrs-single__scale-label-panel cf-label-panel ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
            this.Write("\" aria-hidden=\"true\">\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MinLabel));
            this.Write("</span>\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.MaxLabel));
            this.Write("</span>\r\n                        </div>\r\n                        ");
 } 
            this.Write("\r\n                        <div class=\"cf-hrs-single__scale cf-horizontal-rating-scale ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-horizontal-rating-scale")));
            this.Write("\">\r\n                            ");
 foreach (var scale in Question.ScaleItems) { 
            this.Write(" \r\n                            ");

                                var itemScale = Question.GetScale(scale);
            this.Write("                            ");
                var scaleSelected = IsSelected(answer, scale) ? "cf-horizontal-rating-item--selected" : "";
            this.Write("                            ");
                var scaleChecked = IsSelected(answer, scale) ? "true" : "false";

            this.Write("                            <div class=\"cf-horizontal-rating-scale__item\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, itemScale)));
            this.Write("\">\r\n                                <div class=\"cf-horizontal-rating-item ");
            this.Write(this.ToStringHelper.ToStringWithCulture(scaleSelected));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(scale)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer, itemScale)));
            this.Write(" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleControlId(answer, itemScale)));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, itemScale)));
            this.Write("\" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(scaleChecked));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, itemScale)));
            this.Write(">");
            this.Write(this.ToStringHelper.ToStringWithCulture(itemScale.Text));
            this.Write("</div>\r\n                            </div>\r\n                            ");
 } 
            this.Write("                        </div>\t\r\n                    </div>\t\r\n\r\n                    ");
 if (ExcludeNonScored) { 
            this.Write("                    <div class=\"cf-hrs-single__non-scored-list\">\r\n                        <div class=\"cf-list cf-list--compact\">\r\n                            ");
 foreach (var scale in Question.NonScaleItems) { 
            this.Write(" \r\n                            ");

                                var itemScale = Question.GetScale(scale);
            this.Write("                            ");
                var scaleSelected = IsSelected(answer, itemScale) ? "cf-radio-answer--selected" : "";

            this.Write("                            <div class=\"cf-list__item\">\r\n                                <div class=\"cf-radio-answer cf-radio-answer--small ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(scale)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(scaleSelected));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
            this.Write("\">\r\n                                    <div class=\"cf-radio-answer__control\">\r\n                                        ");
 var controlSelected = IsSelected(answer, scale) ? "cf-radio--selected" : ""; 
            this.Write("                                        ");
 var controlChecked = IsSelected(answer, scale) ? "true" : "false"; 
            this.Write("                                        <div class=\"cf-radio cf-radio--small ");
            this.Write(this.ToStringHelper.ToStringWithCulture(controlSelected));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleControlId(answer, scale)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer, itemScale)));
            this.Write(" role=\"radio\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(controlChecked));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, itemScale)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, itemScale)));
            this.Write("></div>\r\n                                    </div>\r\n                                    <div class=\"cf-radio-answer__content\">\r\n                                        <div class=\"cf-radio-answer__text\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ScaleTextId(answer, itemScale)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(itemScale.Text));
            this.Write("</div>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                            ");
 } 
            this.Write("                        </div>\r\n                    </div>\r\n                    ");
 } 
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
 } 
            this.Write("    </div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
