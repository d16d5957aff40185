namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class OpenTextListContentTemplate : TemplateBase, IMultiColumnsTemplate, IHtmlTemplate
    {
        private readonly OpenTextListViewModel Question;
          private readonly INodeIdProvider _nodeIdProvider;
        private readonly AccessibilityHelper _accessibilityHelper;
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;
        private INodeIdProvider ID
        {
            get { return _nodeIdProvider; }
        }
        private AccessibilityHelper ACC
        {
            get { return _accessibilityHelper; }
        }

        public OpenTextListContentTemplate(OpenTextListViewModel question, INodeIdProvider nodeIdProvider)
        {
            Question = question;
            _nodeIdProvider = nodeIdProvider;
            _accessibilityHelper = new AccessibilityHelper(question, nodeIdProvider);
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
        }

        string Rows()
        {
            return Question.Rows <= 0 ? string.Empty : $"rows=\"{Question.Rows}\"";
        }

        string Cols()
        {
            return Question.Columns <= 0 ? string.Empty : $"cols=\"{Question.Columns}\"";
        }

        string Size()
        {
            return Question.Columns <= 0 ? string.Empty : $"size=\"{Question.Columns}\"";
        }

        bool IsSelected(AnswerViewModel answer)
        {
            return Question.Values.ContainsKey(answer.Code);
        }

        bool IsDisabled(AnswerViewModel answer)
        {
            return (Question.Values.Count >= Question.MultiCount.Equal || Question.Values.Count >= Question.MultiCount.Max) && !IsSelected(answer);
        }

        string GetAnswerColorStyle(AnswerViewModel answer)
        {
            if (!string.IsNullOrEmpty(answer.BackgroundColor))
                return $"style=\"border-color:{answer.BackgroundColor}\" ";
            
            return "";
        }

        public bool IsMultiColumns
        {
            get { return _multiColumnsHelper.IsMultiColumns; }
        }

        string GetEncodedAnswerValue(AnswerViewModel answer)
        {
            return !Question.Values.ContainsKey(answer.Code) ? string.Empty : Question.Values[answer.Code].Encode();
        }

        public string GetStyleForGridContainer()
        {
            return _multiColumnsHelper.GetStyleForGridContainer();
        }

        public string GetStyleForGridItem(AnswerViewModel answer)
        {
            return _multiColumnsHelper.GetStyleForGridItem(answer);
        }

        public string Render()
        {
            return TransformText();
        }

        public override string TransformText()
        {
            Write("\r\n");
            string multiColumnsClass = IsMultiColumns ? "cf-grid-layout--multi-columns" : "";
            string rightTextClass = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : "";
            Write("<div class=\"cf-grid-layout ");
            Write(ToStringHelper.ToStringWithCulture(rightTextClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid-layout")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(">\r\n    ");
            foreach (AnswerViewModel answer in Question.Answers)
            {
                Write("    ");
                string disabledClass = IsDisabled(answer) ? "cf-open-list-answer--disabled" : "";
                Write("    ");
                AnswerGroupViewModel group = ViewModelExtensions.GetGroup(answer, Question.AnswerGroups);
                Write("    ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }
                Write("\r\n    <div class=\"cf-grid-layout__row cf-open-list-answer ");
                Write(ToStringHelper.ToStringWithCulture(disabledClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-open-list-answer")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
                if (answer.Other != null)
                {
                    Write("            <input type=\"text\" class=\"cf-open-list-answer__other-input cf-open-list-answer__other cf-text-box cf-grid-layout__row-text-other ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                    Write(" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerTextAttr(answer)));
                    Write("/>\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-open-list-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }
                Write(" \r\n        </div> \r\n        <div class=\"cf-grid-layout__row-control cf-open-list-answer__control\">\r\n            <div class=\"cf-affix-input-decorator ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-affix-input-decorator")));
                Write("\">\r\n                ");
                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Prefix))
                {
                    Write("                <span class=\"cf-affix-input-decorator__input-prefix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Prefix));
                    Write("</span>\r\n                ");
                }
                Write("  \r\n                <div class=\"cf-affix-input-decorator__input-wrapper\">\r\n\r\n                    ");
                if (Question.Rows > 1)
                {
                    Write("                    ");
                    string noLimitClass = Question.Columns <= 0 ? "" : "cf-text-area--no-limit";
                    Write("                    <textarea class=\"cf-open-list-answer__input cf-text-area ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-area")));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(noLimitClass));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerInputId(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Rows()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Cols()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                    Write(">");
                    Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));
                    Write("</textarea>\r\n                    ");
                }
                else
                {
                    Write("                    ");
                    string noLimitClass = Question.Columns <= 0 ? "" : "cf-text-box--no-limit";
                    Write("                    <input type=\"text\" class=\"cf-open-list-answer__input cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(noLimitClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerInputId(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                    Write(" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(GetEncodedAnswerValue(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(Size()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                    Write(" />\r\n                    ");
                }
                Write("                </div>\r\n                ");
                if (!string.IsNullOrWhiteSpace(Question.InputAffix.Suffix))
                {
                    Write("                <span class=\"cf-affix-input-decorator__input-suffix\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.InputAffix.Suffix));
                    Write("</span>\r\n                ");
                }
                Write("            </div>\r\n        </div>\r\n\r\n        ");
                if (Question.AnswersHaveRightText)
                {
                    Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\">\r\n                <div class=\"cf-open-list-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerRightTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.RightText));
                    Write("</div>\r\n            </div>\r\n        ");
                }
                Write("    </div>\r\n\r\n    ");
                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("        ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
                    Write("\r\n    ");
                }
                Write("\r\n    ");
            }
            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
