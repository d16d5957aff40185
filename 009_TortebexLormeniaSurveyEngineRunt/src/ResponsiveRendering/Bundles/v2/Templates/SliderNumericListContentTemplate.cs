namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    [GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SliderNumericListContentTemplate : QuestionContentTemplate<NumericListViewModel>, IMultiColumnsTemplate
    {
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;
        private readonly string _totalSum;
        private readonly int _sliderMinValue;
        private readonly int _sliderMaxValue;
        private readonly string _sliderOrientation;
        private readonly string _sliderCssModifier;
        private readonly string _sliderWrapperCssModifier;
        private readonly string _sliderAnswerOrientationCssModifier;
        private readonly List<double> _sliderValues;

        public SliderNumericListContentTemplate(NumericListViewModel question)
            : base(question)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);

            if (Question.AutoSum)
            {
                _totalSum = Question.GetTotalSum();
            }
            _sliderValues = GenerateSliderValues();
            _sliderMinValue = 0;
            _sliderMaxValue = _sliderValues.Count - 1;
            _sliderOrientation = Question.SliderIsVertical ? "vertical" : "horizontal";
            _sliderCssModifier = GetSliderCssModifier();
            _sliderWrapperCssModifier = GetSliderWrapperCssModifier();
            _sliderAnswerOrientationCssModifier = GetSliderAnswerOrientation();
        }

        private List<double> GenerateSliderValues()
        {
            var sliderValues = new List<double>();
            var valueStep = 1 / Math.Pow(10, Question.Numeric.Scale);

            for (var i = 0;
                Math.Round(Question.Numeric.Min.Value + i * valueStep, Question.Numeric.Scale) <= Question.Numeric.Max.Value;
                i++)
            {
                sliderValues.Add(Math.Round(Question.Numeric.Min.Value + i * valueStep, Question.Numeric.Scale));
            }

            return sliderValues;
        }

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        private string GetValue(string answerCode)
        {
            if (!Question.Values.ContainsKey(answerCode))
            {
                return "-1";
            }
            return _sliderValues.FindIndex(value => value.ToString(CultureInfo.InvariantCulture) == Question.Values[answerCode]).ToString();
        }

        private string GetSliderTextValue(string answerCode)
        {
            if (!Question.Values.ContainsKey(answerCode) || string.IsNullOrEmpty(Question.Values[answerCode]))
            {
                return Question.SliderNoResponseText;
            }

            return Question.Values[answerCode];
        }

        private string GetEncodedAnswerValue(AnswerViewModel answer)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return string.Empty;
            }
            return Question.Values[answer.Code].Encode();
        }

        public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }

        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }

        private string GetSliderAnswerOrientation()
        {
            return Question.SliderIsVertical
                ? "cf-numeric-list-slider-answer--vertical"
                : "cf-numeric-list-slider-answer--horizontal";
        }

        private string GetSliderWrapperCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return Question.IsRtl ? "cf-numeric-slider-question--vertical-rtl" : "cf-numeric-slider-question--vertical";
            }

            return Question.IsRtl ? "cf-numeric-slider-question--horizontal-rtl" : "cf-numeric-slider-question--horizontal";
        }

        private string GetSliderCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return Question.IsRtl ? "cf-slider--vertical-rtl" : "cf-slider--vertical";
            }

            return Question.IsRtl ? "cf-slider--horizontal-rtl" : "cf-slider--horizontal";
        }

        public override string TransformText()
        {
            Write("\r\n");
            var multiColumnsCss = IsMultiColumns ? "cf-grid-layout--multi-columns" : "";
            Write("<div class=\"cf-grid-layout cf-grid-layout--stretched ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid-layout")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsCss));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(">\r\n\r\n    ");

            foreach (var answer in Question.Answers)
            {
                Write("    ");
                var group = ViewModelExtensions.GetGroup(answer, Question.AnswerGroups);
                Write("    ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }

                Write("\r\n    <div class=\"cf-grid-layout__row cf-numeric-list-slider-answer ");
                Write(ToStringHelper.ToStringWithCulture(_sliderAnswerOrientationCssModifier));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-numeric-list-slider-answer")));
                Write("\"  id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");

                if (answer.Other != null)
                {
                    Write("            <input type=\"text\" class=\"cf-numeric-list-slider-answer__other cf-text-box cf-grid-layout__row-text-other ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                    Write("/>\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-numeric-list-slider-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }

                Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control cf-numeric-list-slider-answer__control\">\r\n            <div class=\"cf-numeric-slider-question ");
                Write(ToStringHelper.ToStringWithCulture(_sliderWrapperCssModifier));
                Write("\">\r\n                <div class=\"cf-numeric-slider-question__slider-wrapper\">\r\n                    <ol class=\"cf-numeric-slider-question__labels\">\r\n                        ");

                if (Question.Numeric.Min.HasValue)
                {
                    Write(" \r\n                        <li class=\"cf-numeric-slider-question__label cf-numeric-slider-question__label--min-value\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.Numeric.Min.Value));
                    Write("</li>\r\n                        ");
                }
                Write("                        ");
                if (Question.Numeric.Max.HasValue)
                {
                    Write(" \r\n                        <li class=\"cf-numeric-slider-question__label cf-numeric-slider-question__label--max-value\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.Numeric.Max.Value));
                    Write("</li>\r\n                        ");
                }

                Write("                    </ol>\r\n                    <div class=\"cf-numeric-slider-question__slider cf-slider ");
                Write(ToStringHelper.ToStringWithCulture(_sliderCssModifier));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer) + "_slider"));
                Write("\">\n                        <div class=\"cf-slider__track-area\">\n                            <div class=\"cf-slider__track\">\n                                <div class=\"cf-slider__no-value\"></div>\n                                <div class=\"cf-slider__handle\" role=\"slider\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                Write(" tabindex=\"0\" aria-valuemin=\"");
                Write(ToStringHelper.ToStringWithCulture(_sliderMinValue));
                Write("\" aria-valuemax=\"");
                Write(ToStringHelper.ToStringWithCulture(_sliderMaxValue));
                Write("\" aria-valuenow=\"");
                Write(ToStringHelper.ToStringWithCulture(GetValue(answer.Code)));
                Write("\" aria-valuetext=\"");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(GetSliderTextValue(answer.Code))));
                Write("\" aria-orientation=\"");
                Write(ToStringHelper.ToStringWithCulture(_sliderOrientation));
                Write("\"></div>\n                                <div class=\"cf-slider__track-highlight\" aria-hidden=\"true\"></div>\n                            </div>\n                        </div>\n                    </div>\n                </div>\n                <div class=\"cf-numeric-slider-question__input-wrapper\">\n                    ");

                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix))
                {
                    Write("                    <span class=\"cf-numeric-slider-question__input-prefix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
                    Write("</span>\r\n                    ");
                }

                Write("                    <input type=\"number\" class=\"cf-numeric-slider-question__input cf-text-box cf-text-box--number ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
                Write("\" value=\"");
                Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Min(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Max(Question)));
                Write("  ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                Write("/>\r\n                    ");

                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix))
                {
                    Write("                    <span class=\"cf-numeric-slider-question__input-suffix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
                    Write("</span>\r\n                    ");
                }

                Write("                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n    ");

                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("        ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
                    Write("\r\n    ");
                }
                Write("\r\n    ");
            }

            Write("\r\n    ");
            if (Question.AutoSum)
            {
                Write("    <div class=\"cf-grid-layout__row cf-numeric-list-auto-sum ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-numeric-list-auto-sum")));
                Write("\">\r\n        <div class=\"cf-grid-layout__row-text\"><div class=\"cf-numeric-list-auto-sum__label\">");
                Write(ToStringHelper.ToStringWithCulture(Question.AutoSumTotalLabel));
                Write("</div></div>\r\n        <div class=\"cf-grid-layout__row-control\">\r\n            <div  class=\"cf-numeric-list-auto-sum__value\">");
                Write(ToStringHelper.ToStringWithCulture(_totalSum));
                Write("</div>\r\n        </div>\r\n    </div>\r\n    ");
            }

            Write("\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
