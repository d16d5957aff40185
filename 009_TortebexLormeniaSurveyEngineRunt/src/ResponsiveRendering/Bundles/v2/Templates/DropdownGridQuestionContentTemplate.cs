namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class DropdownGridQuestionContentTemplate : TemplateBase, IMultiColumnsTemplate, IHtmlTemplate
    {
        private readonly GridViewModel Question;
        private readonly INodeIdProvider _nodeIdProvider;
        private readonly AccessibilityHelper _accessibilityHelper;
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        private INodeIdProvider ID => _nodeIdProvider;
        private AccessibilityHelper ACC => _accessibilityHelper;

        public DropdownGridQuestionContentTemplate(GridViewModel question, INodeIdProvider nodeIdProvider)
        {
            Question = question;
            _nodeIdProvider = nodeIdProvider;
            _accessibilityHelper = new AccessibilityHelper(question, nodeIdProvider);
            _multiColumnsHelper = new MultiColumnsTemplateHelper(Question);
        }

        private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scale.Code;
        }

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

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
            var multiColumnsClass = IsMultiColumns ? "cf-grid-layout--multi-columns" : "";
            var rightTextClass = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : "";
            Write(" \r\n<div class=\"cf-grid-layout ");
            Write(ToStringHelper.ToStringWithCulture(rightTextClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid-layout")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(">\r\n\r\n    ");

            foreach (var answer in Question.Answers)
            {
                Write(" \r\n\r\n    ");
                var answerGroup = ViewModelExtensions.GetGroup(answer, Question.AnswerGroups);
                Write("\r\n    ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("        ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, answerGroup)));
                    Write("\r\n    ");
                }
                Write("\r\n    <div class=\"cf-grid-layout__row cf-dd-grid-answer ");
                Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.AnswerId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                Write(">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");
                if (answer.Other != null)
                {
                    Write("            <input class=\"cf-dd-grid-answer__other cf-text-box cf-grid-layout__row-text-other ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" type=\"text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerTextAttr(answer)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" />\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-dd-grid-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }
                Write("        </div>\r\n        <div class=\"cf-grid-layout__row-control\">\r\n            <select class=\"cf-dropdown ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-dropdown")));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                Write(" id=\"");
                Write(ToStringHelper.ToStringWithCulture(ID.AnswerInputId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(ACC.AriaRequiredAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(answer)));
                Write(">\r\n                <option class=\"cf-dropdown__item\" value=\"\">");
                Write(ToStringHelper.ToStringWithCulture(Question.DropdownTitle));
                Write("</option>\r\n\r\n                ");

                foreach (var scale in Question.Scales)
                {
                    Write(" \r\n\r\n                ");
                    if (ViewModelExtensions.IsFirstInGroup(scale, Question.ScaleGroups))
                    {
                        Write("                <optgroup label=\"");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.GetGroup(scale, Question.ScaleGroups).Title));
                        Write("\">\r\n                ");
                    }
                    Write("\r\n                ");
                    var selectedClass = IsSelected(answer, scale) ? "cf-dropdown__item--selected" : "";
                    Write("                ");
                    var selectedAttribute = IsSelected(answer, scale) ? "selected" : "";
                    Write("                <option class=\"cf-dropdown__item ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(selectedAttribute));
                    Write(" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(scale.Code));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(scale.Text));
                    Write("</option>\r\n\r\n                ");
                    if (ViewModelExtensions.IsLastInGroup(scale, Question.ScaleGroups))
                    {
                        Write("                </optgroup>\r\n                ");
                    }
                    Write("\r\n                ");
                }

                Write("            </select>\r\n        </div>\r\n\r\n        ");
                if (Question.AnswersHaveRightText)
                {
                    Write("            <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\">\r\n                <div class=\"cf-dd-grid-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ID.AnswerRightTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.RightText));
                    Write("</div>\r\n            </div>\r\n        ");
                }
                Write("    </div>\r\n\r\n    ");
                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("         ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(answerGroup)));
                    Write("\r\n    ");
                }
                Write("\r\n    ");
            }

            Write("</div>\r\n");
            return GenerationEnvironment.ToString();
        }
    }
}
