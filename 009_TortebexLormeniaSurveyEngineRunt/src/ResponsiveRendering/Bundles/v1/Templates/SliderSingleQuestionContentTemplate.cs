/*
 * Renders the HTML for a single-choice question shown as a slider whose positions are the
 * question's answers, in list order. The constructor finds the answer whose Code equals the stored
 * value. From that answer's position in the list it derives the handle's ARIA index range, current
 * index and text, together with the orientation word and CSS modifiers, all kept in readonly
 * fields. TransformText writes one label per answer and marks the selected one. It then writes the
 * slider track and handle from those fields.
 */
#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System;
    using System.Collections.Generic;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class SliderSingleQuestionContentTemplate : QuestionContentTemplate<SingleViewModel>
    {

#line default
#line hidden

        /// <summary>
        /// Always 0, the first answer index.
        /// </summary>
        private readonly int _sliderMinValue;
        /// <summary>
        /// Answer count minus one: 2 for three answers, and -1 when there are no answers.
        /// </summary>
        private readonly int _sliderMaxValue;
        /// <summary>
        /// Position of the selected answer, or -1 when no answer code equals the value.
        /// </summary>
        private readonly int _sliderValue;
        /// <summary>
        /// Selected answer's text for aria-valuetext, or noResponseText when nothing matched.
        /// </summary>
        private readonly string _sliderTextValue;
        private readonly string _sliderOrientation;
        private readonly string _sliderCssModifier;
        private readonly string _sliderWrapperCssModifier;

        public SliderSingleQuestionContentTemplate(
            SingleViewModel question,
            string noResponseText)
            : base(question)
        {
            // Copies the answers into a List so Find and IndexOf can be used. TransformText walks
            // Question.Answers in the same order, so position i here is label i there.
            var possibleAnswers = new List<AnswerViewModel>(Question.Answers);

            // Find returns the first answer whose Code equals the value, or null if none does.
            // With duplicate codes, only the first one decides the handle position and text.
            var selectedAnswer = possibleAnswers.Find(answer => answer.Code == Question.Value);

            this._sliderMinValue = 0;
            this._sliderMaxValue = possibleAnswers.Count - 1;
            // When Find returned null, IndexOf finds no entry and gives -1.
            this._sliderValue = possibleAnswers.IndexOf(selectedAnswer);
            this._sliderTextValue = selectedAnswer != null ? selectedAnswer.Text : noResponseText;
            this._sliderOrientation = Question.SliderIsVertical ? "vertical" : "horizontal";
            this._sliderCssModifier = GetSliderCssModifier();
            this._sliderWrapperCssModifier = GetSliderWrapperCssModifier();
        }

        /// <summary>
        /// Decides highlighting for each label. A null, empty or whitespace value highlights
        /// nothing. Otherwise every answer whose Code equals the value is highlighted, so duplicate
        /// codes can mark more than one label while the handle points at the first.
        /// </summary>
        private bool IsSelected(AnswerViewModel answer)
        {
            return !string.IsNullOrWhiteSpace(Question.Value) && Question.Value == answer.Code;
        }

        /// <summary>
        /// A vertical slider always gets one wrapper class whatever the text direction. Only
        /// horizontal sliders get an -rtl variant here.
        /// </summary>
        private string GetSliderWrapperCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return "cf-single-slider-question--vertical";
            }

            return Question.IsRtl ? "cf-single-slider-question--horizontal-rtl" : "cf-single-slider-question--horizontal";
        }

        /// <summary>
        /// Unlike the wrapper, the slider block class also tells right-to-left apart in the
        /// vertical orientation, which gives four possible classes.
        /// </summary>
        private string GetSliderCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return Question.IsRtl ? "cf-slider--vertical-rtl" : "cf-slider--vertical";
            }

            return Question.IsRtl ? "cf-slider--horizontal-rtl" : "cf-slider--horizontal";
        }
#line default
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-single-slider-question ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderWrapperCssModifier));
            this.Write("\">\r\n    <ol class=\"cf-single-slider-question__labels\">\r\n        ");
            
            #line 110 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
     // Labels follow the same order as the list built in the constructor, so the first label
     // matches handle index 0.
     foreach (var answer in Question.Answers)
    {
            
            #line default
            #line hidden
            this.Write("        ");
            
            #line 112 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
// Empty for unselected answers, which leaves only the base label class.
string listItemCssClass = IsSelected(answer) ? "cf-single-slider-question__label--selected" : "";
            
            #line default
            #line hidden
            this.Write("        <li class=\"cf-single-slider-question__label ");
            
            #line 113 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(listItemCssClass));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 113 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
// Each label gets its own id from AnswerTextId, so each answer text can be referenced separately.
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 113 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</li>\r\n        ");
            
            #line 114 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
    }
            
            #line default
            #line hidden
            this.Write("    </ol>\r\n    <div class=\"cf-single-slider-question__slider cf-slider ");
            
            #line 116 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderCssModifier));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 116 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
// The slider element itself takes QuestionInputId() here, because this markup has no separate
// input element.
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\">\r\n        <div class=\"cf-slider__track-area\">\r\n            <div class=\"cf-slider_" +
                    "_track\">\r\n                <div class=\"cf-slider__no-value\"></div>\r\n              " +
                    "  <div class=\"cf-slider__handle\" role=\"slider\" ");
            
            #line 119 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 119 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            
            #line default
            #line hidden
            this.Write(" tabindex=\"0\" aria-valuemin=\"");
            
            #line 119 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
// Range and position are answer indices. With answers A, B and C and B selected, this writes 0, 2
// and 1, and aria-valuetext carries B's text through Encode().
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMinValue));
            
            #line default
            #line hidden
            this.Write("\" aria-valuemax=\"");
            
            #line 119 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMaxValue));
            
            #line default
            #line hidden
            this.Write("\" aria-valuenow=\"");
            
            #line 119 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderValue));
            
            #line default
            #line hidden
            this.Write("\" aria-valuetext=\"");
            
            #line 119 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderTextValue.Encode()));
            
            #line default
            #line hidden
            this.Write("\" aria-orientation=\"");
            
            #line 119 "D:\dev\LTF_Integration\Lormenia\9.7\Tortebex.Lormenia.SurveyEngine\runtime\web\responsive-rendering\bundles\v1\Templates\SliderSingleQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderOrientation));
            
            #line default
            #line hidden
            this.Write("\"></div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            // Returns the text gathered in GenerationEnvironment as the rendered markup.
            return this.GenerationEnvironment.ToString();
        }
    }
}

#line default
#line hidden
#pragma warning restore 1591
