namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class SingleQuestionContentTemplate : TemplateBase, IMultiColumnsTemplate, IHtmlTemplate
    {
        private readonly SingleViewModel Question;
        private readonly INodeIdProvider _nodeIdProvider;
        private readonly AccessibilityHelper _accessibilityHelper;
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        private INodeIdProvider ID => _nodeIdProvider;
        private AccessibilityHelper ACC => _accessibilityHelper;

        public SingleQuestionContentTemplate(SingleViewModel question, INodeIdProvider nodeIdProvider)
        {
            Question = question;
            _nodeIdProvider = nodeIdProvider;
            _accessibilityHelper = new AccessibilityHelper(question, nodeIdProvider);
            _multiColumnsHelper = new MultiColumnsTemplateHelper(question);
        }

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        public string GetStyleForGridContainer() => _multiColumnsHelper.GetStyleForGridContainer();

        public string GetStyleForGridItem(AnswerViewModel answer) => _multiColumnsHelper.GetStyleForGridItem(answer);

        private string TabIndex(AnswerViewModel answer) => Question.GetAnswerTabIndex(answer);

        private bool IsSelected(AnswerViewModel answer) => Question.IsAnswerSelected(answer);

        private string GetOtherValue(AnswerViewModel answer) => Question.GetOtherValue(answer);

        private IEnumerable<string> GetGroupShortInfo(AnswerGroupViewModel group)
        {
            if (!group.AnswerCodes.Contains(Question.Value))
            {
                return Enumerable.Empty<string>();
            }
            var selectedAnswer = Question.Answers.First(answer => answer.Code == Question.Value);
            return new[] {selectedAnswer.Other != null ? (Question.OtherValues.ContainsKey(selectedAnswer.Code) ? Question.OtherValues[selectedAnswer.Code] : string.Empty) : selectedAnswer.Text};
        }

        private string GetAnswerColorStyle(AnswerViewModel answer)
        {
            if (!IsSelected(answer) || string.IsNullOrEmpty(answer.BackgroundColor))
            {
                return "";
            }

            return $"style=\"background-color:{answer.BackgroundColor}; border-color:{answer.BackgroundColor}\"";
        }

        private string OtherTabIndex(AnswerViewModel answer) => IsSelected(answer) ? "0" : "-1";

        private string OtherHidden(AnswerViewModel answer) => IsSelected(answer) ? "false" : "true";

        private string RenderImageControl(AnswerViewModel answer)
        {
            return new ImageControlTemplate(ID.AnswerControlId(answer), answer.ImagesSettings, answer.Text, IsSelected(answer), answer.IsExclusive, "radio", TabIndex(answer), Question.AriaReadOnly(), answer.Text).Render();
        }

        public string Render() => TransformText();

        public override string TransformText()
        {
            Write("\r\n");
            string multiColumnsClass = IsMultiColumns ? "cf-list--multi-columns" : "";
            string narrowClass = Question.AnswerButtons && !IsMultiColumns ? "cf-list--narrow" : "";
            Write("\r\n<div class=\"cf-list ");
            WriteValue(narrowClass);
            Write(" ");
            WriteValue(ViewModelExtensions.RTL(Question, "cf-list"));
            Write(" ");
            WriteValue(multiColumnsClass);
            Write("\" ");
            WriteValue(GetStyleForGridContainer());
            Write(" role=\"radiogroup\" ");
            WriteValue(Question.AriaReadOnly());
            Write(" ");
            WriteValue(ACC.AriaLabelledByQuestionAttr());
            Write(" ");
            WriteValue(ACC.AriaRequiredAttr());
            Write(" ");
            WriteValue(ACC.AriaInvalidAttr(false));
            Write(" ");
            WriteValue(ACC.AriaErrorMessageAttr());
            Write(">\r\n    ");

            foreach (AnswerViewModel answer in Question.Answers)
            {
                Write("\r\n    ");
                AnswerGroupViewModel group = ViewModelExtensions.GetGroup(answer, Question.AnswerGroups);
                Write("        ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("            ");
                    WriteValue(GroupHelper.RenderStart(Question, group));
                    Write("\r\n        ");
                }

                Write("\r\n        <div class=\"cf-list__item\" ");
                WriteValue(GetStyleForGridItem(answer));
                Write(" >\r\n            ");

                if (Question.AnswerButtons)
                {
                    WriteButtonAnswer(answer);
                }
                else if (answer.ImagesSettings != null)
                {
                    WriteImageAnswer(answer);
                }
                else
                {
                    WriteRadioAnswer(answer);
                }

                Write("        </div>\r\n\r\n        ");
                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("            ");
                    WriteValue(GroupHelper.RenderEnd(group, GetGroupShortInfo(group)));
                    Write("\r\n        ");
                }
                Write("\r\n    ");
            }

            Write("</div>");
            return GenerationEnvironment.ToString();
        }

        private void WriteValue(object value)
        {
            Write(ToStringHelper.ToStringWithCulture(value));
        }

        private void WriteButtonAnswer(AnswerViewModel answer)
        {
            Write("\r\n                ");
            string answerClass = IsSelected(answer) ? "cf-button-answer--selected" : "";
            Write("                ");
            string buttonClass = IsSelected(answer) ? "cf-button--selected" : "";
            Write("                ");
            string ariaChecked = IsSelected(answer) ? "true" : "false";
            Write("\r\n                ");

            if (Question.IsAccessible)
            {
                WriteAnswerButtonOpening(answer, answerClass, buttonClass, ariaChecked, "\"> \r\n");
                Write("<div class=\"cf-button-answer__text\" id=\"");
                WriteValue(ID.AnswerTextId(answer));
                Write("\">");
                WriteValue(answer.Text);
                Write("</div>\r\n                    </div>\r\n\r\n                    ");
                if (answer.IsOther)
                {
                    Write("                    <input type=\"text\" id=\"");
                    WriteValue(ID.AnswerOtherId(answer));
                    Write("\" class=\"cf-text-box ");
                    WriteValue(ViewModelExtensions.RTL(Question, "cf-text-box"));
                    Write(" cf-button-answer__other cf-button-answer__other--outside\" value=\"");
                    WriteValue(GetOtherValue(answer));
                    Write("\" tabindex=\"");
                    WriteValue(OtherTabIndex(answer));
                    Write("\"  aria-hidden=\"");
                    WriteValue(OtherHidden(answer));
                    Write("\" ");
                    WriteValue(ACC.AriaLabelledByAnswerTextAttr(answer));
                    Write(" ");
                    WriteValue(ViewModelExtensions.ReadOnly(Question));
                    Write("/>\r\n                    ");
                }
                Write("                </div> \r\n\r\n                ");
            }
            else
            {
                WriteAnswerButtonOpening(answer, answerClass, buttonClass, ariaChecked, "\">\r\n");
                if (answer.IsOther)
                {
                    Write("                        <input type=\"text\" id=\"");
                    WriteValue(ID.AnswerOtherId(answer));
                    Write("\" class=\"cf-text-box ");
                    WriteValue(ViewModelExtensions.RTL(Question, "cf-text-box"));
                    Write(" cf-button-answer__other cf-button-answer__other--inside\" placeholder=\"");
                    WriteValue(ViewModelExtensions.Encode(answer.Text));
                    Write("\" value=\"");
                    WriteValue(GetOtherValue(answer));
                    Write("\" tabindex=\"");
                    WriteValue(OtherTabIndex(answer));
                    Write("\" aria-hidden=\"");
                    WriteValue(OtherHidden(answer));
                    Write("\" ");
                    WriteValue(ACC.AriaLabelByAnswerTextAttr(answer));
                    Write(" ");
                    WriteValue(ViewModelExtensions.ReadOnly(Question));
                    Write("/>\r\n                        ");
                }
                else
                {
                    Write("                        <div class=\"cf-button-answer__text\" id=\"");
                    WriteValue(ID.AnswerTextId(answer));
                    Write("\">");
                    WriteValue(answer.Text);
                    Write("</div>\r\n                        ");
                }
                Write("                    </div>\r\n                </div> \r\n\r\n                ");
            }

            Write("\r\n            ");
        }

        private void WriteAnswerButtonOpening(AnswerViewModel answer, string answerClass, string buttonClass, string ariaChecked, string answerTagEnd)
        {
            Write("\r\n                <div class=\"cf-button-answer ");
            WriteValue(answerClass);
            Write(" ");
            WriteValue(ViewModelExtensions.RTL(Question, "cf-button-answer"));
            Write(" ");
            WriteValue(answer.StyleName);
            Write("\" id=\"");
            WriteValue(ID.AnswerId(answer));
            Write(answerTagEnd);
            Write("                    <div id=\"");
            WriteValue(ID.AnswerControlId(answer));
            Write("\" class=\"cf-button ");
            WriteValue(buttonClass);
            Write(" cf-button-answer__button\" ");
            WriteValue(GetAnswerColorStyle(answer));
            Write(" role=\"radio\" aria-checked=\"");
            WriteValue(ariaChecked);
            Write("\" tabindex=\"");
            WriteValue(TabIndex(answer));
            Write("\" ");
            WriteValue(Question.AriaReadOnly());
            Write(" ");
            WriteValue(ACC.AriaLabelByAnswer(answer));
            Write(">\r\n                        ");
        }

        private void WriteImageAnswer(AnswerViewModel answer)
        {
            Write(" \r\n\r\n            ");
            string answerClass = IsSelected(answer) ? "cf-image-answer--selected" : "";
            Write("            <div class=\"cf-image-answer ");
            WriteValue(answerClass);
            Write(" ");
            WriteValue(ViewModelExtensions.RTL(Question, "cf-image-answer"));
            Write(" ");
            WriteValue(answer.StyleName);
            Write("\" id=\"");
            WriteValue(ID.AnswerId(answer));
            Write("\">\r\n                <div class=\"cf-image-answer__control\">\r\n                    ");
            WriteValue(RenderImageControl(answer));
            Write("\r\n                </div>\r\n                ");
            if (answer.IsOther)
            {
                WriteOtherTextBox(
                    answer,
                    "                <div class=\"cf-image-answer__content\">\r\n                    ",
                    "cf-image-answer__other",
                    "/>\r\n                </div>\r\n                ");
            }
            Write("            </div>\r\n\r\n            ");
        }

        private void WriteRadioAnswer(AnswerViewModel answer)
        {
            Write(" \r\n\r\n            ");
            string answerClass = IsSelected(answer) ? "cf-radio-answer--selected" : "";
            Write("            <div class=\"cf-radio-answer ");
            WriteValue(answerClass);
            Write(" ");
            WriteValue(ViewModelExtensions.RTL(Question, "cf-radio-answer"));
            Write(" ");
            WriteValue(answer.StyleName);
            Write("\" id=\"");
            WriteValue(ID.AnswerId(answer));
            Write("\">\r\n                <div class=\"cf-radio-answer__control\">\r\n                    ");
            string radioClass = IsSelected(answer) ? "cf-radio--selected" : "";
            Write("                    ");
            string ariaChecked = IsSelected(answer) ? "true" : "false";
            Write("                    <div id=\"");
            WriteValue(ID.AnswerControlId(answer));
            Write("\" class=\"cf-radio ");
            WriteValue(radioClass);
            Write("\" ");
            WriteValue(GetAnswerColorStyle(answer));
            Write(" role=\"radio\" aria-checked=\"");
            WriteValue(ariaChecked);
            Write("\" tabindex=\"");
            WriteValue(TabIndex(answer));
            Write("\" ");
            WriteValue(Question.AriaReadOnly());
            Write(" ");
            WriteValue(ACC.AriaLabelByAnswer(answer));
            Write("></div>\r\n                </div>\r\n                <div class=\"cf-radio-answer__content\">\r\n                    ");
            if (answer.IsOther)
            {
                WriteOtherTextBox(
                    answer,
                    "                        ",
                    "cf-radio-answer__other",
                    "/>\r\n                    ");
            }
            else
            {
                Write("                    <div class=\"cf-radio-answer__text\" id=\"");
                WriteValue(ID.AnswerTextId(answer));
                Write("\">\r\n                        ");
                WriteValue(answer.Text);
                Write("\r\n                    </div>\r\n                    ");
            }
            Write(" \r\n                </div>\r\n            </div>\r\n\r\n            ");
        }

        private void WriteOtherTextBox(AnswerViewModel answer, string opening, string otherClass, string closing)
        {
            Write(opening);
            Write("<input type=\"text\" id=\"");
            WriteValue(ID.AnswerOtherId(answer));
            Write("\" class=\"");
            Write(otherClass);
            Write(" cf-text-box ");
            WriteValue(ViewModelExtensions.RTL(Question, "cf-text-box"));
            Write("\" placeholder=\"");
            WriteValue(ViewModelExtensions.Encode(answer.Text));
            Write("\" value=\"");
            WriteValue(GetOtherValue(answer));
            Write("\" tabindex=\"");
            WriteValue(OtherTabIndex(answer));
            Write("\"  aria-hidden=\"");
            WriteValue(OtherHidden(answer));
            Write("\" ");
            WriteValue(ACC.AriaLabelByAnswerTextAttr(answer));
            Write(" ");
            WriteValue(ViewModelExtensions.ReadOnly(Question));
            Write(closing);
        }
    }
}
