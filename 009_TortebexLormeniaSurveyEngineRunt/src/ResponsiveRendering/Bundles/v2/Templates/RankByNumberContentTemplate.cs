using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class RankByNumberContentTemplate : TemplateBase, IMultiColumnsTemplate, IHtmlTemplate
    {
        private readonly RankingViewModel Question;
        private readonly INodeIdProvider _nodeIdProvider;
        private readonly AccessibilityHelper _accessibilityHelper;
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        private INodeIdProvider ID
        {
            get
            {
                return _nodeIdProvider;
            }
        }
        private AccessibilityHelper ACC
        {
            get
            {
                return _accessibilityHelper;
            }
        }

        public RankByNumberContentTemplate(RankingViewModel question, INodeIdProvider nodeIdProvider)
        {
          Question = question;
          _nodeIdProvider = nodeIdProvider;
          _accessibilityHelper = new AccessibilityHelper(question, nodeIdProvider);
          _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
        }

        public bool IsMultiColumns { get { return _multiColumnsHelper.IsMultiColumns; } }

        public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }

        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }

        public string GetRankText(string answerCode)
        {
            if (Question.Values.ContainsKey(answerCode))
	            return Question.Values[answerCode].ToString().Encode();
            else
                return "";
        }

        protected string AriaRequiredAttr()
        {
          return "aria-required=\"" + (!Question.Required || Question.MultiCount.Max != null ? "false" : "true") + "\"";
        }

        private int AnswersCount
        {
            get {return Question.Answers.Count();}
        }

        private string GetAnswerColorStyle(AnswerViewModel answer) {
            return string.IsNullOrEmpty(answer.BackgroundColor) ? "" : ("style=\"border-color:" + answer.BackgroundColor + "\" ");           
        }

	      private bool IsSelected(AnswerViewModel answer)
                {
		    return Question.Values.ContainsKey(answer.Code);
	        }    
	      private bool IsDisabled(AnswerViewModel answer)       
		      {
		    return ((Question.Values.Count >= Question.MultiCount.Equal) || (Question.Values.Count >= Question.MultiCount.Max)) && !IsSelected(answer);
	      }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\uFEFF");
            Write("\r\n");
            var multiColumnsClass = IsMultiColumns ? "cf-rank-by-number-layout--multi-columns" : "";
            Write("<div class=\"cf-rank-by-number-layout ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-rank-by-number-layout")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(">\r\n\r\n    ");
            foreach (var answer in Question.Answers)
            {
                Write("\r\n    ");
                var disabledClass = IsDisabled(answer) ? "cf-rank-by-number-answer--disabled" : "";
                Write("\r\n    ");
                var group = answer.GetGroup(Question.AnswerGroups);
                Write("\r\n    ");
                if (answer.IsFirstInGroup(Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }
                Write("\r\n    <div class=\"cf-rank-by-number-layout__row cf-rank-by-number-answer ");
                Write(ToStringHelper.ToStringWithCulture(disabledClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-rank-by-number-answer")));
                Write("\"  id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(">\r\n\r\n        <div class=\"cf-rank-by-number-layout__row-control\">\r\n            <div class=\"cf-rank-by-number-answer__input-wrapper\">\r\n                <input type=\"number\" class=\"cf-rank-by-number-answer__input cf-text-box cf-text-box--rank-by-number ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                Write("\" min=\"1\" max=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswersCount));
                Write("\"  ");
                Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
                Write(" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.AnswerInputId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                Write(" value=\"");
                Write(ToStringHelper.ToStringWithCulture(GetRankText(answer.Code)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                Write("  ");
                Write(ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                Write("/>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"cf-rank-by-number-layout__row-text\">\r\n            ");
                if (answer.Other != null)
                {
                    Write("            <input type=\"text\" class=\"cf-rank-by-number-answer__other cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                    Write(" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                    Write("/>\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-rank-by-number-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }
                Write("        </div>\r\n    </div> \r\n\r\n    ");
                if (answer.IsLastInGroup(Question.AnswerGroups))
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
