namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.CodeDom.Compiler;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;


    [GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SliderGridQuestionContentTemplate : TemplateBase, IHtmlTemplate
    {
		private readonly GridViewModel Question;
        private readonly INodeIdProvider _nodeIdProvider;
        private readonly AccessibilityHelper _accessibilityHelper;
        private readonly int _sliderMinValue;
        private readonly int _sliderMaxValue;
        private readonly string _sliderCssModifier;

        private bool IsFirst(AnswerViewModel answer)
            => answer.Code == Question.Answers.First().Code;

        private INodeIdProvider ID => _nodeIdProvider;
        private AccessibilityHelper ACC => _accessibilityHelper;

        public SliderGridQuestionContentTemplate(GridViewModel question, INodeIdProvider nodeIdProvider)
        {
            Question = question;
            _nodeIdProvider = nodeIdProvider;
            _accessibilityHelper = new AccessibilityHelper(question, nodeIdProvider);
            _sliderMinValue = 0;
            _sliderMaxValue = Question.Scales.Count() - 1;
            _sliderCssModifier = Question.IsRtl ? "cf-slider--horizontal-rtl" : "cf-slider--horizontal";
        }

        private int GetSliderValue(AnswerViewModel answer)
        {
            var answerValue = Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code] : null;
            return Question.Scales.ToList().FindIndex(scale => scale.Code == answerValue);
        }

        private string GetSliderTextValue(AnswerViewModel answer)
        {
            var answerValue = Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code] : null;
            var answerScale = Question.Scales.ToList().Find(scale => scale.Code == answerValue);

            return answerScale == null ? Question.SliderNoResponseText : answerScale.Text;
        }

        /// <summary>
        /// <para>Can be used to process template on it's own</para>
        /// </summary>
    public string Render() => TransformText();

        public override string TransformText()
        {
            Write("\r\n");
            var rightTextCss = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : "";
            Write("<div class=\"cf-grid-layout ");
            Write(ToStringHelper.ToStringWithCulture(rightTextCss));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid-layout")));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelledByQuestionAttr()));
            Write(">\r\n\r\n    <div class=\"cf-grid-layout__row cf-slider-grid-answer ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-slider-grid-answer")));
            Write(" cf-slider-grid-answer--fake-for-panel\" aria-hidden=\"true\">\n        <div class=\"cf-slider-grid-answer__text cf-grid-layout__row-text\"></div>\n        <div class=\"cf-slider-grid-answer__control cf-grid-layout__row-control\">\n            <div class=\"cf-slider-grid-answer__labels-area\">\n                <div class=\"cf-floating-panel\">\n                    ");

            if (Question.HasLabelPanel)
            {
                Write("                        <div class=\"cf-label-panel ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-label-panel")));
                Write("\">\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
                Write("</span>\r\n                            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
                Write("</span>\r\n                        </div>                \r\n                    ");
            }

            Write("                    <div class=\"cf-slider-grid-answer__scale-labels\">\r\n                        ");
            foreach (var scale in Question.Scales)
            {
                Write("                        <div class=\"cf-slider-grid-answer__scale-label\">");
                Write(ToStringHelper.ToStringWithCulture(scale.Text));
                Write("</div>\r\n                        ");
            }
            Write("                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        ");

            if (Question.AnswersHaveRightText)
            {
                Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\"></div>\r\n        ");
            }
            Write("    </div>\r\n\r\n    ");

            foreach (var answer in Question.Answers)
            {
                Write("    ");
                var firstRowCss = IsFirst(answer) ? "cf-slider-grid-answer--first" : "";
                Write("    ");
                var group = ViewModelExtensions.GetGroup(answer, Question.AnswerGroups);
                Write("    ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }

                Write("\r\n    <div class=\"cf-grid-layout__row cf-slider-grid-answer ");
                Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-slider-grid-answer")));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(firstRowCss));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                Write("\">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");

                if (answer.Other != null)
                {
                    Write("            <input class=\"cf-text-box cf-grid-layout__row-text-other ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write(" cf-slider-grid-answer__other\" type=\"text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerTextAttr(answer)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" />\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-slider-grid-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }

                Write("        </div>\n        <div class=\"cf-grid-layout__row-control cf-slider-grid-answer__control\">\n            <div class=\"cf-slider-grid-answer__labels-area\">\n                <div class=\"cf-label-panel cf-slider-grid-answer__labels\" aria-hidden=\"true\">\n                    ");
                foreach (var scale in Question.Scales)
                {
                    Write("                    <div class=\"cf-slider-grid-answer__label\">");
                    Write(ToStringHelper.ToStringWithCulture(scale.Text));
                    Write("</div>\r\n                    ");
                }
                Write("                </div>\r\n            </div>\r\n\r\n            <div class=\"cf-slider ");
                Write(ToStringHelper.ToStringWithCulture(_sliderCssModifier));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.AnswerInputId(answer)));
                Write("\">\r\n                <div class=\"cf-slider__track-area\">\r\n                    <div class=\"cf-slider__track\">\r\n                        <div class=\"cf-slider__no-value\"></div>\r\n                        <div class=\"cf-slider__handle\" role=\"slider\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                Write(" tabindex=\"0\" aria-valuemin=\"");
                Write(ToStringHelper.ToStringWithCulture(_sliderMinValue));
                Write("\" aria-valuemax=\"");
                Write(ToStringHelper.ToStringWithCulture(_sliderMaxValue));
                Write("\" aria-valuenow=\"");
                Write(ToStringHelper.ToStringWithCulture(GetSliderValue(answer)));
                Write("\" aria-valuetext=\"");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(GetSliderTextValue(answer))));
                Write("\" aria-orientation=\"horizontal\"></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        ");

                if (Question.AnswersHaveRightText)
                {
                    Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\">\r\n                <div class=\"cf-slider-grid-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerRightTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.RightText));
                    Write("</div>\r\n            </div>\r\n        ");
                }
                Write("    </div>\r\n\r\n    ");

                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("        ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
                    Write("\r\n    ");
                }
                Write("\r\n    ");
            }

            Write("</div>\r\n");
            return GenerationEnvironment.ToString();
        }
    }
}
