using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    class NumericListContentTemplate : QuestionContentTemplate<NumericListViewModel>, IMultiColumnsTemplate
    {
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;
        private readonly string _totalSum;
        public NumericListContentTemplate(NumericListViewModel question)
            : base(question)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
            if (Question.AutoSum)
                _totalSum = Question.GetTotalSum();
        }

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        private string GetEncodedAnswerValue(AnswerViewModel answer) =>
            Question.Values.ContainsKey(answer.Code) ? Question.Values[answer.Code].Encode() : string.Empty;

        public string GetStyleForGridContainer() => _multiColumnsHelper.GetStyleForGridContainer();

        public string GetStyleForGridItem(AnswerViewModel answer) => _multiColumnsHelper.GetStyleForGridItem(answer);

        public override string TransformText()
        {
            Write("\r\n");
            var multiColumnsClass = IsMultiColumns ? "cf-grid-layout--multi-columns" : "";
            var rightTextClass = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : "";
            Write("<div class=\"cf-grid-layout ");
            Write(ToStringHelper.ToStringWithCulture(rightTextClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(">\r\n\r\n    ");
            foreach (var answer in Question.Answers)
            {
                Write("\r\n    ");
                var group = answer.GetGroup(Question.AnswerGroups);
                Write("\r\n    ");
                if (answer.IsFirstInGroup(Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }
                Write("\r\n    <div class=\"cf-grid-layout__row cf-numeric-list-answer ");
                Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-numeric-list-answer")));
                Write("\"  id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
                if (answer.Other != null)
                {
                    Write("            <input type=\"text\" class=\"cf-numeric-list-answer__other-input cf-numeric-list-answer__other cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                    Write(" cf-grid-layout__row-text-other\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                    Write("/>\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-numeric-list-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }
                Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control cf-numeric-list-answer__control\">\r\n            ");
                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix))
                {
                    Write("            <span class=\"cf-numeric-list-answer__input-prefix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
                    Write("</span>\r\n            ");
                }
                Write("            <div class=\"cf-numeric-list-answer__input-wrapper\">\r\n                <input type=\"number\" class=\"cf-numeric-list-answer__input cf-text-box cf-text-box--number ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
                Write("\" value=\"");
                Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Min(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Max(Question)));
                Write("  ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                Write("/>\r\n            </div>\r\n            ");
                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix))
                {
                    Write("            <span class=\"cf-numeric-list-answer__input-suffix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
                    Write("</span>\r\n            ");
                }
                Write("        </div>\r\n        ");
                if (Question.AnswersHaveRightText)
                {
                    Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\">\r\n                <div class=\"cf-numeric-list-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerRightTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.RightText));
                    Write("</div>\r\n            </div>\r\n        ");
                }
                Write("    </div>\r\n\r\n    ");
                if (answer.IsLastInGroup(Question.AnswerGroups))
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
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-numeric-list-auto-sum")));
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
