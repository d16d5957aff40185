#pragma warning disable 436
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using System; 
using System.Collections.Generic; 

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SliderNumericQuestionContentTemplate : QuestionContentTemplate<NumericViewModel>
    {
        
        private readonly int _sliderMinValue;
        
        private readonly int _sliderMaxValue;
        
        private readonly int _sliderValue;
        
        private readonly string _sliderTextValue;
        
        private readonly string _sliderOrientation;
        
        private readonly string _sliderCssModifier;
        
        private readonly string _sliderWrapperCssModifier;
        
        public SliderNumericQuestionContentTemplate(NumericViewModel question) : 
                base(question)
        {
            var values = new List<double>();
            var step = 1/Math.Pow(10,Question.Numeric.Scale);
            for (var k = 0; Math.Round(Question.Numeric.Min.Value + k*step, (int)Question.Numeric.Scale) <= Question.Numeric.Max.Value; k++)
            {
                values.Add(Math.Round(Question.Numeric.Min.Value + k*step, (int)Question.Numeric.Scale));
            }
            
            _sliderMinValue = 0;
            _sliderMaxValue = values.Count - 1; 
            _sliderValue = values.FindIndex(value => value.ToString(System.Globalization.CultureInfo.InvariantCulture) == Question.Value);
            _sliderTextValue = string.IsNullOrEmpty(Question.Value) ? Question.SliderNoResponseText : Question.Value;
            _sliderOrientation = Question.SliderIsVertical ? "vertical" : "horizontal";
            _sliderCssModifier = GetSliderCssModifier();
            _sliderWrapperCssModifier = GetSliderWrapperCssModifier();
        }
        
        private string GetSliderWrapperCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return (Question.IsRtl ? "cf-numeric-slider-question--vertical-rtl" : "cf-numeric-slider-question--vertical");
            }
            return (Question.IsRtl ? "cf-numeric-slider-question--horizontal-rtl" : "cf-numeric-slider-question--horizontal");
        }
        
        private string GetSliderCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return (Question.IsRtl ? "cf-slider--vertical-rtl" : "cf-slider--vertical");
            }
            return (Question.IsRtl ? "cf-slider--horizontal-rtl" : "cf-slider--horizontal");
        }
        
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-numeric-slider-question ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderWrapperCssModifier));
            this.Write("\">\r\n    <div class=\"cf-numeric-slider-question__slider-wrapper\">\r\n        <ol class=\"cf-" +
                    "numeric-slider-question__labels\">\r\n            ");
             if (Question.Numeric.Min.HasValue) { 
            this.Write(" \r\n            <li class=\"cf-numeric-slider-question__label cf-numeric-slider-question_" +
                    "_label--min-value\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.Numeric.Min.Value));
            this.Write("</li>\r\n            ");
             } 
            this.Write("            ");
             if (Question.Numeric.Max.HasValue) { 
            this.Write(" \r\n            <li class=\"cf-numeric-slider-question__label cf-numeric-slider-question_" +
                    "_label--max-value\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.Numeric.Max.Value));
            this.Write("</li>\r\n            ");
             } 
            this.Write("        </ol>\r\n        <div class=\"cf-numeric-slider-question__slider cf-slider ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderCssModifier));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId() + "_slider"));
            this.Write(@""">
            <div class=""cf-slider__track-area"">
                <div class=""cf-slider__track"">
                    <div class=""cf-slider__no-value""></div>
                    <div class=""cf-slider__handle"" role=""slider"" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(Question)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            this.Write(" tabindex=\"0\" aria-valuemin=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMinValue));
            this.Write("\" aria-valuemax=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMaxValue));
            this.Write("\" aria-valuenow=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderValue));
            this.Write("\" aria-valuetext=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(_sliderTextValue)));
            this.Write("\" aria-orientation=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderOrientation));
            this.Write("\"></div>\n                    <div class=\"cf-slider__track-highlight\" aria-hidden=\"t" +
                    "rue\"></div>\n                </div>\n            </div>\n        </div>\n    </" +
                    "div>\n    <div class=\"cf-numeric-slider-question__input-wrapper\">\n        <input " +
                    "type=\"number\" class=\"cf-numeric-slider-question__input cf-text-box cf-text-box--n" +
                    "umber ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            this.Write("\" value=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(Question.Value)));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Min(Question)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Max(Question)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            this.Write("/>\r\n    </div>\r\n</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
