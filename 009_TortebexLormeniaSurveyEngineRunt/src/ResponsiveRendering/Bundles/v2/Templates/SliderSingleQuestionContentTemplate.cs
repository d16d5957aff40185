#pragma warning disable 436
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
using System; 
using System.Collections.Generic; 

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class SliderSingleQuestionContentTemplate : QuestionContentTemplate<SingleViewModel>
    {
        
        private readonly int _sliderMinValue;
        
        private readonly int _sliderMaxValue;
        
        private readonly int _sliderValue;
        
        private readonly string _sliderTextValue;
        
        private readonly string _sliderOrientation;
        
        private readonly string _sliderCssModifier;
        
        private readonly string _sliderWrapperCssModifier;
        
        public SliderSingleQuestionContentTemplate(SingleViewModel question) : 
                base(question)
        {
            var selectableAnswers = new List<AnswerViewModel>(Question.Answers);
            var value = selectableAnswers.Find((answer) => answer.Code == Question.Value);
            
            _sliderMinValue = 0;
            _sliderMaxValue = selectableAnswers.Count - 1; 
            _sliderValue = selectableAnswers.IndexOf(value);
            _sliderTextValue = value != null ? value.Text : Question.SliderNoResponseText;
            _sliderOrientation = Question.SliderIsVertical ? "vertical" : "horizontal";
            _sliderCssModifier = GetSliderCssModifier();
            _sliderWrapperCssModifier = GetSliderWrapperCssModifier();
        }
        
        private bool IsSelected(AnswerViewModel answer)
        {
            return Question.IsAnswerSelected(answer);
        }
        
        private string GetSliderWrapperCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return "cf-single-slider-question--vertical";
            }
            
            return (Question.IsRtl ? "cf-single-slider-question--horizontal-rtl" : "cf-single-slider-question--horizontal");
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
            this.Write("\r\n<div class=\"cf-single-slider-question ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderWrapperCssModifier));
            this.Write("\">\r\n    <ol class=\"cf-single-slider-question__labels\">\r\n        ");
             foreach (AnswerViewModel answer in Question.Answers) { 
            this.Write("        ");
             var labelSelectedCssModifier = IsSelected(answer) ? "cf-single-slider-question__label--selected" : ""; 
            this.Write("        <li class=\"cf-single-slider-question__label ");
            this.Write(this.ToStringHelper.ToStringWithCulture(labelSelectedCssModifier));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            this.Write("\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            this.Write("</li>\r\n        ");
             } 
            this.Write("    </ol>\r\n    <div class=\"cf-single-slider-question__slider cf-slider ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderCssModifier));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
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
            this.Write("\"></div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
