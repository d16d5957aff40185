namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop
{
    using System.Linq;
    using System;
    using ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class InnerSliderGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridViewModel>, IHtmlTemplate
    {
        private readonly int _sliderMinValue;
        private readonly int _sliderMaxValue;
        private readonly string _sliderCssModifier;

        public InnerSliderGridAnswerTemplate(GridViewModel question, AnswerViewModel answer)
            : base(question, answer)
        {
            _sliderMinValue = 0;
            _sliderMaxValue = Question.Scales.Count() - 1;
            _sliderCssModifier = Question.IsRtl ? "cf-slider--horizontal-rtl" : "cf-slider--horizontal";
        }

        private bool IsSelected(AnswerViewModel scale)
        {
            return (Question.Values.ContainsKey(Answer.Code) && Question.Values[Answer.Code] == scale.Code);
        }
        
        private int GetSliderValue(AnswerViewModel answer)
        {
            var answerValue = Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code] : null;
            return Question.Scales.ToList().FindIndex(scale => scale.Code == answerValue);
        }

        private string GetSliderTextValue(AnswerViewModel answer)
        {
            var answerValue = Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code] : null;
            var scale = Question.Scales.ToList().Find(sc => sc.Code == answerValue);
            if (scale == null)
                return Question.SliderNoResponseText;
            return scale.Text;
        }

        public override string TransformText()
        {
            Write("\r\n");
            var colspan = Question.Scales.Count() + 1;
            Write("\r\n<td class=\"cf-table-layout__cell\" colspan=\"");
            Write(ToStringHelper.ToStringWithCulture(colspan));
            Write("\">\r\n    <div class=\"cf-table-layout-cell cf-table-layout-cell--stretch\">\r\n        <div class=\"cf-table-layout-cell__content\">\r\n            <div class=\"cf-slider ");
            Write(ToStringHelper.ToStringWithCulture(_sliderCssModifier));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(GetAnswerControlId()));
            Write("\">\r\n                <div class=\"cf-slider__track-area\">\r\n                    <div class=\"cf-slider__track\">\r\n                        <div class=\"cf-slider__no-value\"></div>\r\n                        <div class=\"cf-slider__handle\" role=\"slider\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(Answer)));
            Write(" tabindex=\"0\" aria-valuemin=\"");
            Write(ToStringHelper.ToStringWithCulture(_sliderMinValue));
            Write("\" aria-valuemax=\"");
            Write(ToStringHelper.ToStringWithCulture(_sliderMaxValue));
            Write("\" aria-valuenow=\"");
            Write(ToStringHelper.ToStringWithCulture(GetSliderValue(Answer)));
            Write("\" aria-valuetext=\"");
            Write(ToStringHelper.ToStringWithCulture(GetSliderTextValue(Answer).Encode()));
            Write("\" aria-orientation=\"horizontal\"></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</td>");
            return GenerationEnvironment.ToString();
        }
    }
}
