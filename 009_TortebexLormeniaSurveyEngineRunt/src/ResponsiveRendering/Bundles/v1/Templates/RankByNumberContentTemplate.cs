using System.CodeDom.Compiler;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class RankByNumberContentTemplate : QuestionContentTemplate<RankingViewModel>, IMultiColumnsTemplate
    {
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        public RankByNumberContentTemplate(RankingViewModel question) : base(question)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
        }

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        public string GetStyleForGridContainer() => _multiColumnsHelper.GetStyleForGridContainer();

        public string GetStyleForGridItem(AnswerViewModel answer) => _multiColumnsHelper.GetStyleForGridItem(answer);

        public string GetRankText(string answerCode)
        {
            if (Question.Values.ContainsKey(answerCode))
            {
                return Question.Values[answerCode].ToString().Encode();
            }
            return "";
        }

        protected string AriaRequiredAttr()
        {
            return $"aria-required=\"{(Question.Required && !Question.MultiCount.Max.HasValue ? "true": "false")}\"";
        }

        private int AnswersCount => Question.Answers.Count();

        public override string TransformText()
        {
            Write("\r\n");
            var multiColumnsClass = IsMultiColumns ? "cf-rank-by-number-layout--multi-columns" : "";
            Write("<div class=\"cf-rank-by-number-layout ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-rank-by-number-layout")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(">\r\n\r\n    ");
            foreach (var answer in Question.Answers)
            {
                Write("\r\n    ");
                var group = ViewModelExtensions.GetGroup(answer, Question.AnswerGroups);
                Write("\r\n    ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }
                Write("\r\n    <div class=\"cf-rank-by-number-layout__row cf-rank-by-number-answer ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-rank-by-number-answer")));
                Write("\"  id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(">\r\n\r\n        <div class=\"cf-rank-by-number-layout__row-control\">\r\n            <div class=\"cf-rank-by-number-answer__input-wrapper\">\r\n                <input type=\"number\" class=\"cf-rank-by-number-answer__input cf-text-box cf-text-box--rank-by-number ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                Write("\" min=\"1\" max=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswersCount));
                Write("\"  id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
                Write("\" value=\"");
                Write(ToStringHelper.ToStringWithCulture(GetRankText(answer.Code)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                Write("  ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                Write("/>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"cf-rank-by-number-layout__row-text\">\r\n            ");
                if (answer.Other != null)
                {
                    Write("            <input type=\"text\" class=\"cf-rank-by-number-answer__other cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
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
                    Write("            <div class=\"cf-rank-by-number-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }
                Write("        </div>\r\n    </div> \r\n\r\n    ");
                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("        ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
                    Write("\r\n    ");
                }
                Write("\r\n    ");
            }
            Write("\r\n\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
