using System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    abstract class MultiQuestionContentTemplateBase : QuestionContentTemplate<QuestionWithAnswersViewModel>, IMultiColumnsTemplate
    {
        private readonly MultiColumnsTemplateHelper _multiColumnsHelper;

        protected MultiQuestionContentTemplateBase(QuestionWithAnswersViewModel question, IMultiColumnsViewModel multiColumnsQuestion)
            : base(question)
        {
            _multiColumnsHelper = new MultiColumnsTemplateHelper(multiColumnsQuestion);
        }

        public bool IsMultiColumns => _multiColumnsHelper.IsMultiColumns;

        protected abstract IEnumerable<string> SelectedAnswerCodes { get; }

        protected abstract IDictionary<string, string> OtherValues { get; }

        public string GetStyleForGridContainer() => _multiColumnsHelper.GetStyleForGridContainer();

        public string GetStyleForGridItem(AnswerViewModel answer) => _multiColumnsHelper.GetStyleForGridItem(answer);

        private string GetOtherValue(AnswerViewModel answer) => OtherValues.ContainsKey(answer.Code) ? OtherValues[answer.Code].Encode() : String.Empty;

        private string OtherTabIndex(AnswerViewModel answer) => IsSelected(answer) ? "0" : "-1";

        private string OtherHidden(AnswerViewModel answer) => IsSelected(answer) ? "false" : "true";

        private string RenderAnswerImages(AnswerViewModel answer)
        {
            var answerImagesTemplate = new Common.AnswerImagesTemplate(
                AnswerId(answer), answer, answer.IsExclusive, IsSelected(answer),
                "0", answer.Text.Encode());
            return answerImagesTemplate.Render();
        }

        private bool IsSelected(AnswerViewModel answer)
        {
            return SelectedAnswerCodes.Contains(answer.Code);
        }

        private IEnumerable<string> GetGroupShortInfo(AnswerGroupViewModel group)
        {
            return Question.Answers
                .Where(answer => group.Code == answer.GroupCode)
                .Where(answer => SelectedAnswerCodes.Contains(answer.Code))
                .Select(answer => answer.Other != null ? (OtherValues.ContainsKey(answer.Code) ? OtherValues[answer.Code] : String.Empty) : answer.Text);
        }

        public override string TransformText()
        {
            Write("\r\n");
            var multiColumnsClass = IsMultiColumns ? "cf-list--multi-columns" : "";
            Write("<div class=\"cf-list ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(multiColumnsClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetStyleForGridContainer()));
            Write(" role=\"group\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            Write(">\r\n    ");
            foreach (var answer in Question.Answers)
            {
                Write("    ");
                var selectedClass = IsSelected(answer) ? "cf-multi-answer--selected" : "";
                Write("    ");
                var exclusiveClass = answer.IsExclusive ? "cf-multi-answer--exclusive" : "";
                Write("    ");
                var ariaChecked = IsSelected(answer) ? "true" : "false";
                Write("    ");
                var group = answer.GetGroup(Question.AnswerGroups);
                Write("        ");
                if (answer.IsFirstInGroup(Question.AnswerGroups))
                {
                    Write("            ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n        ");
                }
                Write("\r\n        ");
                if (answer.ImagesSettings != null)
                {
                    Write("\r\n        <div class=\"cf-list__item\" ");
                    Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                    Write(">\r\n            <div class=\"cf-inline-answer-image-wrapper  ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-inline-answer-image-wrapper")));
                    Write("\">\r\n                <div class=\"cf-inline-answer-image-wrapper__content\">\r\n                    ");
                    Write(ToStringHelper.ToStringWithCulture(RenderAnswerImages(answer)));
                    Write("\r\n                </div>\r\n\r\n                ");
                    if (answer.Other != null)
                    {
                        Write("                <div class=\"cf-inline-answer-image-wrapper__other\">\r\n                    <input id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                        Write("\" type=\"text\" class=\"cf-text-box ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                        Write("\" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                        Write(" tabindex=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
                        Write(" aria-hidden=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                        Write("\"/>\r\n                </div>\r\n                ");
                    }
                    Write("            </div>\r\n        </div>\r\n\r\n        ");
                }
                else if (Question.IsAccessible)
                {
                    Write("\r\n            <div class=\"cf-list__item\" ");
                    Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                    Write(" >\r\n                <div class=\"cf-multi-answer ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(exclusiveClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-multi-answer")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                    Write("\" tabindex=\"0\" role=\"checkbox\" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                    Write(" aria-checked=\"");
                    Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
                    Write(">\r\n                    <div class=\"cf-multi-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n                </div>\r\n                ");
                    if (answer.Other != null)
                    {
                        Write("                <div class=\"cf-multi-answer-other ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-multi-answer-other")));
                        Write("\">\r\n                    <input id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                        Write("\" type=\"text\" class=\"cf-text-box ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                        Write("\" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                        Write(" tabindex=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(AriaLabelledByAnswerTextAttr(answer)));
                        Write(" aria-hidden=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                        Write("\"/>\r\n                </div>\r\n                ");
                    }
                    Write(" \r\n            </div>\r\n\r\n        ");
                }
                else
                {
                    Write("\r\n            <div class=\"cf-list__item cf-multi-answer ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(exclusiveClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-multi-answer")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(GetStyleForGridItem(answer)));
                    Write(" tabindex=\"0\" role=\"checkbox\" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                    Write(" aria-checked=\"");
                    Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                    Write(">\r\n                ");
                    if (answer.Other != null)
                    {
                        Write("                <input id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                        Write("\" type=\"text\" class=\"cf-multi-answer__other-input cf-text-box ");
                        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                        Write("\" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                        Write("\" placeholder=\"");
                        Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                        Write(" tabindex=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(answer)));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
                        Write(" aria-hidden=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherHidden(answer)));
                        Write("\"/>\r\n                ");
                    }
                    else
                    {
                        Write("                <div class=\"cf-multi-answer__text\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                        Write("\">");
                        Write(ToStringHelper.ToStringWithCulture(answer.Text));
                        Write("</div>\r\n                ");
                    }
                    Write("            </div>\r\n\r\n        ");
                }
                Write("\r\n        ");
                if (answer.IsLastInGroup(Question.AnswerGroups))
                {
                    Write("            ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group, GetGroupShortInfo(group))));
                    Write("\r\n        ");
                }
                Write("\r\n    ");
            }
            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
