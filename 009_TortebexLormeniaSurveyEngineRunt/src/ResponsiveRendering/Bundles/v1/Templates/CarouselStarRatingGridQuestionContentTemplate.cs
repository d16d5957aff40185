namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class CarouselStarRatingGridQuestionContentTemplate : CarouselGridQuestionContentTemplateBase<GridRatingViewModel>
    {
        private string _backButtonMessage;
        private string _nextButtonMessage;

        public CarouselStarRatingGridQuestionContentTemplate(
            GridRatingViewModel question,
            string backButtonMessage,
            string nextButtonMessage) : base(question)
        {
            _backButtonMessage = backButtonMessage;
            _nextButtonMessage = nextButtonMessage;
        }

        private bool ExcludeNonScored => Question.NonScaleItems.Any();

        private bool IsVisualSelected(AnswerViewModel answer, string scaleCode)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return false;
            }

            var currentAnswerScale = Question.Values[answer.Code];

            if (Question.ScaleItems.Contains(scaleCode) && Question.ScaleItems.Contains(currentAnswerScale))
            {
                return Question.ScaleItems.IndexOf(scaleCode) <= Question.ScaleItems.IndexOf(currentAnswerScale);
            }

            return currentAnswerScale == scaleCode;
        }

        private AnswerViewModel Scale(string scaleCode) => Question.Scales.Single(x => x.Code == scaleCode);
        private string ScaleText(string scaleCode) => Scale(scaleCode).Text;

        private string TabIndex(AnswerViewModel answer, string scaleCode)
        {
            if (!Question.Values.ContainsKey(answer.Code)
                    ? Question.ScaleItems.First() != scaleCode
                    : !IsSelected(answer, scaleCode))
            {
                return "-1";
            }

            return "0";
        }

        private string GetStyleName(string scaleCode)
        {
            return Question.Scales.FirstOrDefault(scale => scale.Code == scaleCode)?.StyleName;
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-carousel ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-carousel")));
            Write("\">\r\n    <div class=\"cf-carousel__control\">\r\n        <div class=\"cf-carousel__control-row\">\r\n            ");
            var backButtonClass = IsFirst(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
            Write("            ");
            var backButtonTabIndex = IsFirst(_currentAnswerCode) ? "-1" : "0";
            Write("            ");
            var backButtonHidden = IsFirst(_currentAnswerCode) ? "true" : "false";
            Write("            ");
            var nextButtonClass = IsLast(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
            Write("            ");
            var nextButtonTabIndex = IsLast(_currentAnswerCode) ? "-1" : "0";
            Write("            ");
            var nextButtonHidden = IsLast(_currentAnswerCode) ? "true" : "false";
            Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--back ");
            Write(ToStringHelper.ToStringWithCulture(backButtonClass));
            Write("\" role=\"button\" aria-label=\"" + ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(_backButtonMessage)) + "\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(backButtonTabIndex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(backButtonHidden));
            Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");

            foreach (var answer in Question.Answers)
            {
                Write("            ");
                var textHidden = IsCurrent(answer.Code) ? "false" : "true";
                Write("            ");
                var textClass = IsCurrent(answer.Code) ? "cf-carousel__text--current" : "";
                Write("                <div class=\"cf-carousel__text ");
                Write(ToStringHelper.ToStringWithCulture(textClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselTextItemId(answer)));
                Write("\" aria-hidden=\"");
                Write(ToStringHelper.ToStringWithCulture(textHidden));
                Write("\">\r\n                ");

                if (answer.Other == null)
                {
                    Write("                    <span id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</span>\r\n                ");
                }
                else
                {
                    Write("                    <input type=\"text\" class=\"cf-text-box cf-carousel__text-other ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
                    Write(" />\r\n                ");
                }

                Write(" \r\n                </div>\r\n            ");
            }

            Write("            </div>\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--next ");
            Write(ToStringHelper.ToStringWithCulture(nextButtonClass));
            Write("\" role=\"button\" aria-label=\"" + ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(_nextButtonMessage)) + "\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(nextButtonTabIndex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(nextButtonHidden));
            Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\" role=\"navigation\">\r\n        ");

            foreach (var answer in Question.Answers)
            {
                Write("            ");
                var currentClass = IsCurrent(answer.Code) ? "cf-carousel__paging-item--current" : "";
                Write("            ");
                var completeClass = IsComplete(answer.Code) ? "cf-carousel__paging-item--complete" : "";
                Write("            ");
                var pressed = IsCurrent(answer.Code) ? "true" : "false";
                Write("            <div class=\"cf-carousel__paging-item ");
                Write(ToStringHelper.ToStringWithCulture(completeClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(currentClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselPagingItemId(answer)));
                Write("\" role=\"button\" aria-label=\"");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                Write("\" aria-pressed=\"");
                Write(ToStringHelper.ToStringWithCulture(pressed));
                Write("\" tabindex=\"0\"></div>\r\n        ");
            }

            Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"polite\">\r\n    ");

            foreach (var answer in Question.Answers)
            {
                Write("    ");
                var contentItemClass = IsCurrent(answer.Code) ? "cf-carousel__content-item--current" : "";
                Write("        <div class=\"cf-carousel__content-item ");
                Write(ToStringHelper.ToStringWithCulture(contentItemClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
                Write("\">\r\n            <div class=\"cf-carousel-rating-grid-answer\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\">\r\n                <div class=\"cf-sr-single  ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-sr-single")));
                Write("\" role=\"radiogroup\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
                Write(">\r\n                    <div class=\"cf-sr-single__scale-container\">\t\r\n                        ");

                if (Question.HasLabelPanel)
                {
                    Write("                        <div class=\"cf-sr-single__scale-label-panel cf-label-panel ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-label-panel")));
                    Write("\" aria-hidden=\"true\">\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
                    Write("</span>\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
                    Write("</span>\r\n                        </div>\r\n                        ");
                }

                Write("\r\n                        <div class=\"cf-sr-single__scale\">\r\n                            ");

                foreach (var scaleCode in Question.ScaleItems)
                {
                    Write(" \r\n                            ");
                    var selectedClass = IsVisualSelected(answer, scaleCode) ? "cf-sr-single__scale-item--selected" : "";
                    Write("                            ");
                    var checkedValue = IsSelected(answer, scaleCode) ? "true" : "false";
                    Write("                            <span class=\"cf-sr-single__scale-item ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
                    Write("\" tabindex=\"");
                    Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scaleCode)));
                    Write("\" role=\"radio\" aria-checked=\"");
                    Write(ToStringHelper.ToStringWithCulture(checkedValue));
                    Write("\" aria-label=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text) + " " + ViewModelExtensions.Encode(ScaleText(scaleCode))));
                    Write("\"></span>\r\n                            ");
                }

                Write("                        </div>\t\r\n                    </div>\r\n\r\n                    ");

                if (ExcludeNonScored)
                {
                    Write("                        <div class=\"cf-sr-single__na\">\r\n                            ");

                    foreach (var nonScaleCode in Question.NonScaleItems)
                    {
                        Write(" \r\n                            ");
                        var selectedClass = IsSelected(answer, nonScaleCode) ? "cf-sr-single__na-item--selected" : "";
                        Write("                            ");
                        var checkedValue = IsSelected(answer, nonScaleCode) ? "true" : "false";
                        Write("                            ");
                        var nonScaleText = ScaleText(nonScaleCode);
                        Write("                            <div class=\"cf-sr-single__na-item ");
                        Write(ToStringHelper.ToStringWithCulture(selectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(GetStyleName(nonScaleCode)));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, nonScaleCode)));
                        Write("\" tabindex=\"");
                        Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, nonScaleCode)));
                        Write("\" role=\"radio\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(checkedValue));
                        Write("\" aria-label=\"");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text) + " " + ViewModelExtensions.Encode(nonScaleText)));
                        Write("\">");
                        Write(ToStringHelper.ToStringWithCulture(nonScaleText));
                        Write("</div>\r\n                            ");
                    }

                    Write("                        </div>\r\n                    ");
                }

                Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
            }

            Write("    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
