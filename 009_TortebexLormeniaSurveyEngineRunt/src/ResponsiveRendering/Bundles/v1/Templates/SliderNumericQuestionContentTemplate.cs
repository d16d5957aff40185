/*
 * Renders the HTML for a numeric question shown as a slider next to a number input. The
 * constructor expands the question's Min to Max range at its Scale into a list of allowed values.
 * The slider handle's ARIA minimum, maximum and current value are positions in that list, not the
 * numbers themselves. The constructor also picks the orientation word and the right-to-left CSS
 * modifiers once and keeps every result in readonly fields. TransformText then writes those
 * fields, end labels, ids and attribute helpers from the view model and base class into one markup
 * string.
 */
#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SliderNumericQuestionContentTemplate : QuestionContentTemplate<NumericViewModel>
    {

#line default
#line hidden

        /// <summary>
        /// Always 0, the first index of the value list, and written as aria-valuemin.
        /// </summary>
        private readonly int _sliderMinValue;
        /// <summary>
        /// Last index of the value list, one less than its count, written as aria-valuemax. It is
        /// -1 when the list is empty because Min is greater than Max.
        /// </summary>
        private readonly int _sliderMaxValue;
        /// <summary>
        /// Index of the answered value in the list, written as aria-valuenow. It is -1 when the
        /// answer is empty or matches no listed value.
        /// </summary>
        private readonly int _sliderValue;
        /// <summary>
        /// Readable text for aria-valuetext: the raw answer string, or the caller's noResponseText
        /// when the answer is null or empty.
        /// </summary>
        private readonly string _sliderTextValue;
        private readonly string _sliderOrientation;
        /// <summary>
        /// Class for the slider element, chosen from orientation and text direction by
        /// GetSliderCssModifier.
        /// </summary>
        private readonly string _sliderCssModifier;
        /// <summary>
        /// Class for the outer wrapper, chosen the same way by GetSliderWrapperCssModifier.
        /// </summary>
        private readonly string _sliderWrapperCssModifier;

        /// <summary>
        /// Every field is computed here from Question, which the base constructor sets from the
        /// argument. TransformText only writes these stored results, so the constructor must finish
        /// before any output is produced.
        /// </summary>
        public SliderNumericQuestionContentTemplate(
            NumericViewModel question,
            string noResponseText)
            : base(question)
        {
            var possibleValues = new List<double>();
            // Size of one slider step as a power of ten. Scale 0 gives 1, Scale 1 gives 0.1 and
            // Scale 2 gives 0.01.
            var step = 1 / Math.Pow(10, Question.Numeric.Scale);
            var min = Question.Numeric.Min.Value;
            var start = min;
            // Counts the values added so far. Multiplied by step, it gives the next value's offset
            // from start.
            var stepCount = 0;
            // Collects every value from Min up to Max inclusive, one step apart. Min 1, Max 5 and
            // Scale 0 yield 1, 2, 3, 4, 5. If Min is greater than Max the loop never runs and the
            // list stays empty. Each value is worked out from Min and rounded to Scale, so
            // fractional steps do not pile up binary rounding. The list grows tenfold per extra digit of
            // Scale: Min 0 to Max 100 at Scale 2 is about 10,000 entries.
            while (min <= Question.Numeric.Max.Value)
            {
                possibleValues.Add(min);
                stepCount++;
                // Example with Min 0 and Scale 1: after two values stepCount is 2, so the next
                // value is Math.Round(0 + 2 * 0.1, 1), which is 0.2.
                min = Math.Round(start + stepCount * step, (int)Question.Numeric.Scale);
            }

            this._sliderMinValue = 0;
            // Example: Min 10, Max 12 and Scale 0 give the list 10, 11, 12. The slider then runs
            // from index 0 to index 2.
            this._sliderMaxValue = possibleValues.Count - 1;
            // Matching compares text exactly: each listed double is formatted with the invariant
            // culture and compared with the stored answer string. With the list 10, 11, 12, an
            // answer of "11" gives index 1. An answer written another way, such as "11.0", matches
            // nothing and gives -1.
            this._sliderValue = possibleValues.FindIndex(value => value.ToString(System.Globalization.CultureInfo.InvariantCulture) == Question.Value);
            this._sliderTextValue = string.IsNullOrEmpty(Question.Value) ? noResponseText : Question.Value;
            // Plain word for aria-orientation. The CSS modifiers computed next carry the same
            // choice as class names.
            this._sliderOrientation = Question.SliderIsVertical ? "vertical" : "horizontal";
            this._sliderCssModifier = GetSliderCssModifier();
            this._sliderWrapperCssModifier = GetSliderWrapperCssModifier();
        }

        /// <summary>
        /// Picks one of four wrapper classes from two flags: vertical or horizontal, each with or
        /// without the -rtl suffix. For example, a horizontal slider on a right-to-left question
        /// gets cf-numeric-slider-question--horizontal-rtl.
        /// </summary>
        private string GetSliderWrapperCssModifier()
        {
            if (Question.SliderIsVertical)
            {
                return Question.IsRtl ? "cf-numeric-slider-question--vertical-rtl" : "cf-numeric-slider-question--vertical";
            }

            return Question.IsRtl ? "cf-numeric-slider-question--horizontal-rtl" : "cf-numeric-slider-question--horizontal";
        }

        /// <summary>
        /// Makes the same four-way choice as the wrapper modifier, but for the cf-slider block on
        /// the slider element.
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
            // Writes the markup in document order: the wrapper, the list of end labels, the slider
            // track with its handle, and then the number input.
            this.Write("\r\n<div class=\"cf-numeric-slider-question ");
            this.Write(this.ToStringHelper.ToStringWithCulture(_sliderWrapperCssModifier));
            this.Write("\">\r\n    <div class=\"cf-numeric-slider-question__slider-wrapper\">\r\n        <ol class=\"cf" +
                    "-numeric-slider-question__labels\">\r\n            ");
            
            #line 115 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
  // Each end label is written only when that bound has a value. The two checks are separate, so
  // either label can appear without the other.
  if (Question.Numeric.Min.HasValue) { 
            
            #line default
            #line hidden
            this.Write(" \r\n            <li class=\"cf-numeric-slider-question__label cf-numeric-slider-qu" +
                    "estion__label--min-value\">");
            
            #line 116 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
// The label shows the actual bound. The handle's aria values further down use list indices
// instead.
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Numeric.Min.Value));
            
            #line default
            #line hidden
            this.Write("</li>\r\n            ");
            
            #line 117 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 118 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
  if (Question.Numeric.Max.HasValue) { 
            
            #line default
            #line hidden
            this.Write(" \r\n            <li class=\"cf-numeric-slider-question__label cf-numeric-slider-qu" +
                    "estion__label--max-value\">");
            
            #line 119 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Numeric.Max.Value));
            
            #line default
            #line hidden
            this.Write("</li>\r\n            ");
            
            #line 120 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            // The slider element combines its base classes with the orientation and direction
            // modifier chosen in the constructor.
            this.Write("        </ol>\r\n        <div class=\"cf-numeric-slider-question__slider cf-slider " +
                    "");
            
            #line 122 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderCssModifier));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 122 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
// The _slider suffix keeps this element's id apart from the number input's id, which uses
// QuestionInputId() unchanged.
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId() + "_slider"));
            
            #line default
            #line hidden
            // The handle has the slider role and tabindex 0 so it can take keyboard focus. Its
            // remaining attributes come from the constructor's fields.
            this.Write("\">\r\n            <div class=\"cf-slider__track-area\">\r\n                <div class=\"" +
                    "cf-slider__track\">\r\n                    <div class=\"cf-slider__no-value\"></" +
                    "div>\r\n                    <div class=\"cf-slider__handle\" role=\"slider\" ");
            
            #line 125 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 125 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            
            #line default
            #line hidden
            this.Write(" tabindex=\"0\" aria-valuemin=\"");
            
            #line 125 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
// These are indices, not numbers. For Min 10 to Max 12 with answer "11", this writes aria-valuemin
// 0, aria-valuemax 2 and aria-valuenow 1.
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMinValue));
            
            #line default
            #line hidden
            this.Write("\" aria-valuemax=\"");
            
            #line 125 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMaxValue));
            
            #line default
            #line hidden
            this.Write("\" aria-valuenow=\"");
            
            #line 125 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderValue));
            
            #line default
            #line hidden
            this.Write("\" aria-valuetext=\"");
            
            #line 125 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
// The text passes through Encode() before it is placed in the attribute. The input's value below
// does the same.
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderTextValue.Encode()));
            
            #line default
            #line hidden
            this.Write("\" aria-orientation=\"");
            
            #line 125 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(_sliderOrientation));
            
            #line default
            #line hidden
            // Closes the track and slider blocks, then opens the number input that holds the same
            // answer as text.
            this.Write("\"></div>\n                    <div class=\"cf-slider__track-highlight\" aria-hidden=" +
                    "\"true\"></div>\n                </div>\n            </div>\n        </div>" +
                    "\n    </div>\n    <div class=\"cf-numeric-slider-question__input-wrapper\">\n     " +
                    "   <input type=\"number\" class=\"cf-numeric-slider-question__input cf-text-box cf-" +
                    "text-box--number ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(QuestionInputId()));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
// The input shows the raw answer string. Both controls reflect Question.Value: the input as text,
// the handle as an index.
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Min()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(Question.Max()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 131 "C:\Users\devuser\Projects\cysazo-rel__bundle__9_7__9_7_3097_b8\tortebex.lormenia.surveyengine.runtime.web\responsive-rendering\bundles\v1\Templates\SliderNumericQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            
            #line default
            #line hidden
            this.Write("/>\r\n    </div>\r\n</div>\r\n");
            // Returns the text gathered in GenerationEnvironment as the rendered markup.
            return this.GenerationEnvironment.ToString();
        }
    }
}

#line default
#line hidden
#pragma warning restore 1591
