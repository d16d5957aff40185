using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class CarouselGridBarsGridQuestionContentTemplate : CarouselGridQuestionContentTemplateBase<GridRatingViewModel>
    {
        private string _backButtonMessage;
        private string _nextButtonMessage;

        public CarouselGridBarsGridQuestionContentTemplate(GridRatingViewModel question, string backButtonMessage, string nextButtonMessage) :
            base(question)
        {
            _backButtonMessage = backButtonMessage;
            _nextButtonMessage = nextButtonMessage;
        }

        private bool ExcludeNonScored => Question.NonScaleItems.Any();

        private bool IsVisualSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return false;
            }

            var answerValue = Question.Values[answer.Code];
            if (Question.ScaleItems.Contains(scale.Code) && Question.ScaleItems.Contains(answerValue))
            {
                return Question.ScaleItems.IndexOf(scale.Code) <= Question.ScaleItems.IndexOf(answerValue);
            }
            else
            {
                return answerValue == scale.Code;
            }
        }

        private string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
        {
            var result = Question.Values.ContainsKey(answer.Code)
                ? IsSelected(answer, scale.Code)
                : Question.ScaleItems.First() == scale.Code;
            return result ? "0" : "-1";
        }

        protected string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale, bool inScale)
        {
            var styles = new Dictionary<string, string>();
            if (IsVisualSelected(answer, scale))
            {
                if (!string.IsNullOrEmpty(scale.BackgroundColor))
                {
                    styles.Add("background-color", scale.BackgroundColor);
                    styles.Add("border-color", scale.BackgroundColor);
                }
                else if (inScale)
                {
                    var opacity = (Question.ScaleItems.FindIndex(scaleCode => scaleCode == scale.Code) +
                                      2.0) / (Question.ScaleItems.Count + 1);
                    styles.Add("opacity", opacity.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            return
                $"style=\"{string.Join(";", styles.Select(x => x.Key + ": " + x.Value).ToArray())}\"";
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
            var backDisabledClass = IsFirst(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
            Write("            ");
            var backTabIndex = IsFirst(_currentAnswerCode) ? "-1" : "0";
            Write("            ");
            var backHidden = IsFirst(_currentAnswerCode) ? "true" : "false";
            Write("            ");
            var nextDisabledClass = IsLast(_currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : "";
            Write("            ");
            var nextTabIndex = IsLast(_currentAnswerCode) ? "-1" : "0";
            Write("            ");
            var nextHidden = IsLast(_currentAnswerCode) ? "true" : "false";
            Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--back ");
            Write(ToStringHelper.ToStringWithCulture(backDisabledClass));
            Write("\" role=\"button\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(_backButtonMessage));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(backTabIndex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(backHidden));
            Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");
            foreach (var answer in Question.Answers)
            {
                Write("            ");
                var textHidden = IsCurrent(answer.Code) ? "false" : "true";
                Write("            ");
                var textCurrentClass = IsCurrent(answer.Code) ? "cf-carousel__text--current" : "";
                Write("                <div class=\"cf-carousel__text ");
                Write(ToStringHelper.ToStringWithCulture(textCurrentClass));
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
            Write(ToStringHelper.ToStringWithCulture(nextDisabledClass));
            Write("\" role=\"button\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(_nextButtonMessage));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(nextTabIndex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(nextHidden));
            Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\" role=\"navigation\">\r\n        ");
            foreach (var answer in Question.Answers)
            {
                Write("            ");
                var pagingCurrentClass = IsCurrent(answer.Code) ? "cf-carousel__paging-item--current" : "";
                Write("            ");
                var pagingCompleteClass = IsComplete(answer.Code) ? "cf-carousel__paging-item--complete" : "";
                Write("            ");
                var pagingPressed = IsCurrent(answer.Code) ? "true" : "false";
                Write("            <div class=\"cf-carousel__paging-item ");
                Write(ToStringHelper.ToStringWithCulture(pagingCompleteClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(pagingCurrentClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselPagingItemId(answer)));
                Write("\" role=\"button\" aria-label=\"");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                Write("\" aria-pressed=\"");
                Write(ToStringHelper.ToStringWithCulture(pagingPressed));
                Write("\" tabindex=\"0\"></div>\r\n        ");
            }
            Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"polite\">\r\n    ");
            foreach (var answer in Question.Answers)
            {
                Write("    ");
                var contentCurrentClass = IsCurrent(answer.Code) ? "cf-carousel__content-item--current" : "";
                Write("        <div class=\"cf-carousel__content-item ");
                Write(ToStringHelper.ToStringWithCulture(contentCurrentClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
                Write("\">\r\n            <div class=\"cf-carousel-rating-grid-answer\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\">\r\n                <div class=\"cf-gb-single  ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-gb-single")));
                Write("\" role=\"radiogroup\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
                Write(">\r\n                    <div class=\"cf-gb-single__scale-container\">\t\r\n                        ");
                if (Question.HasLabelPanel)
                {
                    Write("                        <div class=\"cf-gb-single__scale-label-panel cf-label-panel ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-label-panel")));
                    Write("\" aria-hidden=\"true\">\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
                    Write("</span>\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
                    Write("</span>\r\n                        </div>\r\n                        ");
                }
                Write("\r\n                        <div class=\"cf-gb-single__scale-texts-panel cf-grid-bars-scale-texts-panel\" aria-hidden=\"true\">\r\n                            ");
                foreach (var scaleCode in Question.ScaleItems)
                {
                    Write("                            ");
                    var scale = GridViewModelBaseExtension.GetScale(Question, scaleCode);
                    Write("                            ");
                    var textSelectedClass = IsVisualSelected(answer, scale) ? "cf-grid-bars-scale-texts-panel__item--selected" : "";
                    Write("                            <div class=\"cf-grid-bars-scale-texts-panel__item ");
                    Write(ToStringHelper.ToStringWithCulture(textSelectedClass));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ScaleTextId(answer, scale)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(scale.Text));
                    Write("</div>\r\n                            ");
                }
                Write("                        </div>\r\n\r\n                        <div class=\"cf-gb-single__scale cf-grid-bars-scale ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid-bars-scale")));
                Write("\">\r\n                            ");
                foreach (var scaleCode in Question.ScaleItems)
                {
                    Write(" \r\n                            ");
                    var scale = GridViewModelBaseExtension.GetScale(Question, scaleCode);
                    Write("                            ");
                    var barSelectedClass = IsVisualSelected(answer, scale) ? "cf-grid-bars-item--selected" : "";
                    Write("                            ");
                    var barChecked = IsSelected(answer, scale) ? "true" : "false";
                    Write("                            <div class=\"cf-grid-bars-scale__item\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
                    Write("\">\r\n                                <div class=\"cf-grid-bars-item ");
                    Write(ToStringHelper.ToStringWithCulture(barSelectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, scale, true)));
                    Write(" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ScaleControlId(answer, scale)));
                    Write("\" tabindex=\"");
                    Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
                    Write("\" role=\"radio\" aria-checked=\"");
                    Write(ToStringHelper.ToStringWithCulture(barChecked));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
                    Write("></div>\r\n                            </div>\r\n                            ");
                }
                Write("                        </div>\r\n                    </div>\r\n\r\n                    ");
                if (ExcludeNonScored)
                {
                    Write("                        <div class=\"cf-gb-single__non-scored-list\">\r\n                            <div class=\"cf-list cf-list--compact\">\r\n                                ");
                    foreach (var nonScaleCode in Question.NonScaleItems)
                    {
                        Write("                                ");
                        var nonScale = GridViewModelBaseExtension.GetScale(Question, nonScaleCode);
                        Write("                                ");
                        var answerSelectedClass = IsSelected(answer, nonScale) ? "cf-radio-answer--selected" : "";
                        Write("                                <div class=\"cf-list__item\">\r\n                                    <div class=\"cf-radio-answer cf-radio-answer--small ");
                        Write(ToStringHelper.ToStringWithCulture(answerSelectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-radio-answer")));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(nonScale.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, nonScale)));
                        Write("\">\r\n                                        <div class=\"cf-radio-answer__control\">\r\n                                            ");
                        var radioSelectedClass = IsSelected(answer, nonScale) ? "cf-radio--selected" : "";
                        Write("                                            ");
                        var radioChecked = IsSelected(answer, nonScale) ? "true" : "false";
                        Write("                                            <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ScaleControlId(answer, nonScale)));
                        Write("\" class=\"cf-radio cf-radio--small ");
                        Write(ToStringHelper.ToStringWithCulture(radioSelectedClass));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(answer, nonScale, false)));
                        Write(" role=\"radio\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(radioChecked));
                        Write("\" tabindex=\"");
                        Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, nonScale)));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, nonScale)));
                        Write("></div>\r\n                                        </div>\r\n                                        <div class=\"cf-radio-answer__content\">\r\n                                            <div class=\"cf-radio-answer__text\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ScaleTextId(answer, nonScale)));
                        Write("\">");
                        Write(ToStringHelper.ToStringWithCulture(nonScale.Text));
                        Write("</div>\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                                ");
                    }
                    Write("                            </div>\r\n                        </div>\r\n                    ");
                }
                Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
            }
            Write("    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
