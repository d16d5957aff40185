using System;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System;
    using System.Linq;
    
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class SliderGridQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<GridViewModel>
    {
        bool IsFirst(AnswerViewModel answer)
        {
            return answer.Code == Question.Answers.First().Code;
        }

        private readonly string _noResponseText;

        private readonly int _sliderMinValue;
        private readonly int _sliderMaxValue;
        private readonly string _sliderCssModifier;

        public SliderGridQuestionContentTemplate(GridViewModel question, string noResponseText) : base(question)
        {
            _noResponseText = noResponseText;
            _sliderMinValue = 0;
            _sliderMaxValue = Question.Scales.Count() - 1;
            _sliderCssModifier = Question.IsRtl ? "cf-slider--horizontal-rtl" : "cf-slider--horizontal";
        }

        private int GetSliderValue(AnswerViewModel answer)
        {
            string answerValue = Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code] : null;

            return Question.Scales.ToList().FindIndex(scale => scale.Code == answerValue);
        }
        
        private string GetSliderTextValue(AnswerViewModel answer)
        {
            string answerValue = Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code] : null;

            var selectedScale =
                Question.Scales.ToList().Find(scale => scale.Code == answerValue);

            if (selectedScale == null)
            {
                return _noResponseText;
            }

            return selectedScale.Text;
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n");

    string rightTextModifier = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : "";

            this.Write("<div class=\"cf-grid-layout ");

this.Write(ToStringHelper.ToStringWithCulture(rightTextModifier));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));

            this.Write("\" ");

this.Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));

            this.Write(">\r\n\r\n    <div class=\"cf-grid-layout__row cf-slider-grid-answer ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-slider-grid-answer")));

            this.Write(" cf-slider-grid-answer--fake-for-panel\" aria-hidden=\"true\">\n        <div class" +
                    "=\"cf-slider-grid-answer__text cf-grid-layout__row-text\"></div>\n        <div class" +
                    "=\"cf-slider-grid-answer__control cf-grid-layout__row-control\">\n            <div cl" +
                    "ass=\"cf-slider-grid-answer__labels-area\">\n                <div class=\"cf-label-pane" +
                    "l cf-slider-grid-answer__labels\">\n                    ");

        foreach (var scale in Question.Scales)
        {

            this.Write("                    <div class=\"cf-slider-grid-answer__label\">");

this.Write(ToStringHelper.ToStringWithCulture(scale.Text));

            this.Write("</div>\r\n                    ");

        }

            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");

    if (Question.AnswersHaveRightText)
    {

            this.Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right" +
                    "\"></div>\r\n        ");

    }

            this.Write("    </div>\r\n\r\n    ");

    foreach (var answer in Question.Answers)
    {
            this.Write("    ");

        string firstAnswerModifier = IsFirst(answer) ? "cf-slider-grid-answer--first" : "";

            this.Write("    ");

        AnswerGroupViewModel answerGroup = answer.GetGroup(Question.AnswerGroups);  

            this.Write("    ");

    if (answer.IsFirstInGroup(Question.AnswerGroups))
    {

            this.Write("         ");

this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, answerGroup)));

            this.Write("\r\n    ");

    }

            this.Write("\r\n    <div class=\"cf-grid-layout__row cf-slider-grid-answer ");

this.Write(ToStringHelper.ToStringWithCulture(answer.StyleName));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-slider-grid-answer")));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(firstAnswerModifier));

            this.Write("\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));

            this.Write("\">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");

    if (answer.Other != null)
    {

            this.Write("            <input class=\"cf-text-box cf-grid-layout__row-text-other ");

this.Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));

            this.Write(" cf-slider-grid-answer__other\" type=\"text\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));

            this.Write("\" value=\"");

this.Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));

            this.Write("\" placeholder=\"");

this.Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));

            this.Write("\" ");

this.Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));

            this.Write(" />\r\n            ");

    }
    else
    {

            this.Write("            <div class=\"cf-slider-grid-answer__text\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));

            this.Write("\">");

this.Write(ToStringHelper.ToStringWithCulture(answer.Text));

            this.Write("</div>\r\n            ");

    }

            this.Write("        </div>\n        <div class=\"cf-grid-layout__row-control cf-slider-grid-an" +
                    "swer__control\">\n            <div class=\"cf-slider-grid-answer__labels-area\">\n   " +
                    "             <div class=\"cf-label-panel cf-slider-grid-answer__labels\" aria-hidden" +
                    "=\"true\">\n                    ");

        foreach (var scale in Question.Scales)
        {

            this.Write("                    <div class=\"cf-slider-grid-answer__label\">");

this.Write(ToStringHelper.ToStringWithCulture(scale.Text));

            this.Write("</div>\r\n                    ");

        }

            this.Write("                </div>\r\n            </div>\r\n\r\n            <div class=\"cf-slider ");

this.Write(ToStringHelper.ToStringWithCulture(_sliderCssModifier));

            this.Write("\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));

            this.Write("\">\r\n                <div class=\"cf-slider__track-area\">\r\n                    <d" +
                    "iv class=\"cf-slider__track\">\r\n                        <div class=\"cf-slider__no-" +
                    "value\"></div>\r\n                        <div class=\"cf-slider__handle\" role=\"slid" +
                    "er\" ");

this.Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));

            this.Write(" ");

this.Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));

            this.Write(" tabindex=\"0\" aria-valuemin=\"");

this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMinValue));

            this.Write("\" aria-valuemax=\"");

this.Write(this.ToStringHelper.ToStringWithCulture(_sliderMaxValue));

            this.Write("\" aria-valuenow=\"");

this.Write(this.ToStringHelper.ToStringWithCulture(GetSliderValue(answer)));

            this.Write("\" aria-valuetext=\"");

this.Write(ToStringHelper.ToStringWithCulture(GetSliderTextValue(answer).Encode()));

            this.Write("\" aria-orientation=\"horizontal\"></div>\r\n                    </div>\r\n           " +
                    "     </div>\r\n            </div>\r\n        </div>\r\n        ");

    if (Question.AnswersHaveRightText)
    {

            this.Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right" +
                    "\">\r\n                <div class=\"cf-slider-grid-answer__text\" id=\"");

this.Write(ToStringHelper.ToStringWithCulture(AnswerRightTextId(answer)));

            this.Write("\">");

this.Write(ToStringHelper.ToStringWithCulture(answer.RightText));

            this.Write("</div>\r\n            </div>\r\n        ");

    }

            this.Write("    </div>\r\n\r\n    ");

    if (answer.IsLastInGroup(Question.AnswerGroups))
    {

            this.Write("        ");

this.Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(answerGroup)));

            this.Write("\r\n    ");

    }

            this.Write("\r\n    ");

    }

            this.Write("</div>\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
