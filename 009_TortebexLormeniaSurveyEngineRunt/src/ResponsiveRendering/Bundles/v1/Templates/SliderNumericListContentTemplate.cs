using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SliderNumericListContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<NumericListViewModel>, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IMultiColumnsTemplate
    {
        private readonly string _noResponseText;
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;
        private readonly string _totalSum;
        private readonly int _sliderMinValue;
        private readonly int _sliderMaxValue;
        private readonly string _sliderOrientation;
        private readonly string _sliderCssModifier;
        private readonly string _sliderWrapperCssModifier;
        private readonly string _sliderAnswerOrientationCssModifier;
        private readonly List<double> _sliderValues;

        public SliderNumericListContentTemplate(NumericListViewModel question, string noResponseText): base(question)
        {
            _noResponseText = noResponseText;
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
            var valueIncrement = 1 / Math.Pow(10, Question.Numeric.Scale);
                
            for (var step = 0; ; step++)
            {
                var i = Math.Round(Question.Numeric.Min.Value + step * valueIncrement, (int)Question.Numeric.Scale);
                if (i > Question.Numeric.Max.Value) break;
                sliderValues.Add(i);
            }
                
            return sliderValues;
        }

        public bool IsMultiColumns
        {
            get => _multiColumnsHelper.IsMultiColumns;
        }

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
                return _noResponseText;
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
            if (!Question.SliderIsVertical) return "cf-numeric-list-slider-answer--horizontal";
            return "cf-numeric-list-slider-answer--vertical";
        }
        private string GetSliderWrapperCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                if (!Question.IsRtl) return "cf-numeric-slider-question--vertical";
                return "cf-numeric-slider-question--vertical-rtl";
            }
            else
            {
                if (!Question.IsRtl) return "cf-numeric-slider-question--horizontal";
                return "cf-numeric-slider-question--horizontal-rtl";
            }
        }
        private string GetSliderCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                if (!Question.IsRtl) return "cf-slider--vertical";
                return "cf-slider--vertical-rtl";
            }
            else
            {
                if (!Question.IsRtl) return "cf-slider--horizontal";
                return "cf-slider--horizontal-rtl";
            }
        }
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
    string gridLayoutModifier = IsMultiColumns ? "cf-grid-layout--multi-columns" : "";
    

            this.Write("\r\n");

            this.Write("<div class=\"cf-grid-layout cf-grid-layout--stretched ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(gridLayoutModifier));

            this.Write("\" ");

this.Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));

            this.Write(">\r\n\r\n    ");

    foreach (var answer in Question.Answers)
    {

            this.Write("    ");

        var answerGroup = answer.GetGroup(Question.AnswerGroups);

            this.Write("    ");

    if (answer.IsFirstInGroup(Question.AnswerGroups))
    {

            this.Write("         ");

this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, answerGroup)));

            this.Write("\r\n    ");

    }

            this.Write("\r\n    <div class=\"cf-grid-layout__row cf-numeric-list-slider-answer ");

this.Write(ToStringHelper.ToStringWithCulture(_sliderAnswerOrientationCssModifier));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-numeric-list-slider-answer")));

            this.Write("\"  id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));

            this.Write("\" ");

this.Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));

            this.Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");

    if (answer.Other != null)
    {

            this.Write("            <input type=\"text\" class=\"cf-numeric-list-slider-answer__other cf-t" +
                    "ext-box cf-grid-layout__row-text-other ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));

            this.Write("\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));

            this.Write("\" value=\"");

this.Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));

            this.Write("\" placeholder=\"");

this.Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));

            this.Write("\" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));

            this.Write("/>\r\n            ");

    }
    else
    {

            this.Write("            <div class=\"cf-numeric-list-slider-answer__text\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));

            this.Write("\">");

this.Write(ToStringHelper.ToStringWithCulture(answer.Text));

            this.Write("</div>\r\n            ");

    }

            this.Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control cf-numeric-list-s" +
                    "lider-answer__control\">\r\n            <div class=\"cf-numeric-slider-question ");

this.Write(ToStringHelper.ToStringWithCulture(_sliderWrapperCssModifier));

            this.Write("\">\r\n                <div class=\"cf-numeric-slider-question__slider-wrapper\">\r" +
                    "\n                    <ol class=\"cf-numeric-slider-question__labels\">\r\n       " +
                    "                 ");

    if(Question.Numeric.Min.HasValue)
    {

            this.Write(" \r\n                        <li class=\"cf-numeric-slider-question__label cf-numeric-s" +
                    "lider-question__label--min-value\">");

this.Write(this.ToStringHelper.ToStringWithCulture(Question.Numeric.Min.Value));

            this.Write("</li>\r\n                        ");

    }

            this.Write("                        ");

    if(Question.Numeric.Max.HasValue)
    {

            this.Write(" \r\n                        <li class=\"cf-numeric-slider-question__label cf-numeric-s" +
                    "lider-question__label--max-value\">");

this.Write(this.ToStringHelper.ToStringWithCulture(Question.Numeric.Max.Value));

            this.Write("</li>\r\n                        ");

    }

            this.Write("                    </ol>\r\n                    <div class=\"cf-numeric-slider-q" +
                    "uestion__slider cf-slider ");

this.Write(ToStringHelper.ToStringWithCulture(_sliderCssModifier));

            this.Write("\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer) + "_slider"));

            this.Write("\">\n                        <div class=\"cf-slider__track-area\">\n                   " +
                    "         <div class=\"cf-slider__track\">\n                                <div c" +
                    "lass=\"cf-slider__no-value\"></div>\n                                <div class=\"cf" +
                    "-slider__handle\" role=\"slider\" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));

            this.Write(" tabindex=\"0\" aria-valuemin=\"");

this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMinValue));

            this.Write("\" aria-valuemax=\"");

this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMaxValue));

            this.Write("\" aria-valuenow=\"");

this.Write(ToStringHelper.ToStringWithCulture(GetValue(answer.Code)));

            this.Write("\" aria-valuetext=\"");

this.Write(ToStringHelper.ToStringWithCulture(GetSliderTextValue(answer.Code).Encode()));

            this.Write("\" aria-orientation=\"");

this.Write(ToStringHelper.ToStringWithCulture(_sliderOrientation));

            this.Write("\"></div>\n                                <div class=\"cf-slider__track-highlight" +
                    "\" aria-hidden=\"true\"></div>\n                            </div>\n                " +
                    "        </div>\n                    </div>\n                </div>\n                <di" +
                    "v class=\"cf-numeric-slider-question__input-wrapper\">\n                    ");

        if(!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix))
        {

            this.Write("                    <span class=\"cf-numeric-slider-question__input-prefix\">");

this.Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));

            this.Write("</span>\r\n                    ");

        } 

            this.Write("                    <input type=\"number\" class=\"cf-numeric-slider-question__input " +
                    "cf-text-box cf-text-box--number ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));

            this.Write("\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));

            this.Write("\" value=\"");

this.Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));

            this.Write("\" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.Min()));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.Max()));

            this.Write("  ");

this.Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));

            this.Write("/>\r\n                    ");

        if(!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix))
        {

            this.Write("                    <span class=\"cf-numeric-slider-question__input-suffix\">");

this.Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));

            this.Write("</span>\r\n                    ");

        } 

            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n    " +
                    "");

    if (answer.IsLastInGroup(Question.AnswerGroups))
    {

            this.Write("        ");

this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(answerGroup)));

            this.Write("\r\n    ");

    }

            this.Write("\r\n    ");

    }

            this.Write("\r\n    ");

    if (Question.AutoSum)
    {

            this.Write("    <div class=\"cf-grid-layout__row cf-numeric-list-auto-sum ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-numeric-list-auto-sum")));

            this.Write("\">\r\n        <div class=\"cf-grid-layout__row-text\"><div class=\"cf-numeric-list-" +
                    "auto-sum__label\">");

this.Write(ToStringHelper.ToStringWithCulture(Question.AutoSumTotalLabel));

            this.Write("</div></div>\r\n        <div class=\"cf-grid-layout__row-control\">\r\n            <d" +
                    "iv  class=\"cf-numeric-list-auto-sum__value\">");

this.Write(ToStringHelper.ToStringWithCulture(_totalSum));

            this.Write("</div>\r\n        </div>\r\n    </div>\r\n    ");

    }

            this.Write("\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
