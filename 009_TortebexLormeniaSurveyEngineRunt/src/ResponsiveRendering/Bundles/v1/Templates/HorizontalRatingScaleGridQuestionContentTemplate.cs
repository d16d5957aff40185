using System.CodeDom.Compiler;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class HorizontalRatingScaleGridQuestionContentTemplate : QuestionContentTemplate<GridRatingViewModel>
    {
        public HorizontalRatingScaleGridQuestionContentTemplate(GridRatingViewModel question) : base(question)
        {
        }

        private bool ExcludeNonScored => Question.NonScaleItems.Any();

        private bool IsFirst(AnswerViewModel answer)
        {
            return answer.Code == Question.Answers.First().Code;
        }

        private bool IsSelected(AnswerViewModel answer, string scaleCode)
        {
            return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scaleCode;
        }

        private AnswerViewModel Scale(string scaleCode)
        {
            return Question.Scales.Single(x => x.Code == scaleCode);
        }

        private string ScaleText(string scaleCode)
        {
            return Scale(scaleCode).Text;
        }

        private string TabIndex(AnswerViewModel answer, string scaleCode)
        {
            var isTabbable = false;

            if (!Question.Values.ContainsKey(answer.Code))
            {
                isTabbable = Question.ScaleItems.First() == scaleCode;
            }
            else
            {
                isTabbable = IsSelected(answer, scaleCode);
            }

            if (!isTabbable) return "-1";
            return "0";
        }

        private string GetStyleName(string scaleCode)
        {
            return Question.Scales.FirstOrDefault(scale => scale.Code == scaleCode)?.StyleName;
        }

        public override string TransformText()
        {
            void Emit(object value) => Write(ToStringHelper.ToStringWithCulture(value));

            Write(" \r\n\r\n<div class=\"cf-hrs-grid cf-grid-layout cf-grid-layout--stretched ");
            Emit(Question.RTL("cf-grid-layout"));
            Write(" ");
            Emit(Question.RTL("cf-hrs-grid"));
            Write("\" ");
            Emit(AriaLabelledByQuestionAttr());
            Write(">\r\n    \r\n    ");

            if (Question.HasLabelPanel)
            {
                Write("    <div class=\"cf-hrs-grid-answer cf-hrs-grid-answer--fake-for-panel cf-grid-layout__row ");
                Emit(Question.RTL("cf-hrs-grid-answer"));
                Write("\" aria-hidden=\"true\">\n        <div class=\"cf-grid-layout__row-text\"></div>\n        <div class=\"cf-hrs-grid-answer__control cf-grid-layout__row-control\">\n            <div class=\"cf-hrs-grid-answer__scale-container\">\n                <div class=\"cf-hrs-grid-answer__scale-label-panel cf-label-panel  ");
                Emit(Question.RTL("cf-label-panel"));
                Write("\">\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                Emit(Question.MinLabel);
                Write("</span>\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                Emit(Question.MaxLabel);
                Write("</span>\r\n                </div>\r\n                <div class=\"cf-hrs-grid-answer__scale\">\r\n                    ");
                foreach (var scaleCode in Question.ScaleItems)
                {
                    Write("                    <div class=\"cf-hrs-grid-answer__scale-item\">");
                    Emit(ScaleText(scaleCode));
                    Write("</div>\r\n                    ");
                }
                Write("                </div>\r\n            </div>\r\n            ");
                if (ExcludeNonScored)
                {
                    Write("            <div class=\"cf-hrs-grid-answer__na\">\r\n                ");
                    foreach (var scaleCode in Question.NonScaleItems)
                    {
                        Write("                <div class=\"cf-hrs-grid-answer__na-item\">");
                        Emit(ScaleText(scaleCode));
                        Write("</div>\r\n                ");
                    }
                    Write("            </div>\r\n            ");
                }
                Write("        </div>\r\n    </div>\r\n    ");
            }

            Write("\r\n    ");
            foreach (var answer in Question.Answers)
            {
                Write(" \r\n    ");
                var cssClassForFirstAnswer = IsFirst(answer) ? "cf-hrs-grid-answer--first" : "";
                Write("    ");
                var group = answer.GetGroup(Question.AnswerGroups);
                Write("\r\n    ");
                if (answer.IsFirstInGroup(Question.AnswerGroups))
                {
                    Write("         ");
                    Emit(GroupHelper.RenderStart(Question, group));
                    Write("\r\n    ");
                }

                Write("\r\n    <div class=\"cf-hrs-grid-answer ");
                Emit(cssClassForFirstAnswer);
                Write(" cf-grid-layout__row ");
                Emit(Question.RTL("cf-hrs-grid-answer"));
                Write("\" id=\"");
                Emit(AnswerId(answer));
                Write("\">\r\n\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");

                if (answer.Other != null)
                {
                    Write("            <input class=\"cf-hrs-grid-answer__other cf-text-box cf-grid-layout__row-text-other ");
                    Emit(Question.RTL("cf-text-box"));
                    Write("\" type=\"text\" id=\"");
                    Emit(AnswerOtherId(answer));
                    Write("\" value=\"");
                    Emit(answer.Other.Value.Encode());
                    Write("\" placeholder=\"");
                    Emit(answer.Text.Encode());
                    Write("\" ");
                    Emit(AriaLabelByAnswerTextAttr(answer));
                    Write(" ");
                    Emit(Question.ReadOnly());
                    Write(" />\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-hrs-grid-answer__text\" id=\"");
                    Emit(AnswerTextId(answer));
                    Write("\">");
                    Emit(answer.Text);
                    Write("</div>\r\n            ");
                }

                Write("        </div>\r\n\r\n        <div class=\"cf-hrs-grid-answer__control cf-grid-layout__row-control\" role=\"radiogroup\" ");
                Emit(Question.AriaReadOnly());
                Write(" ");
                Emit(AriaLabelByAnswer(answer));
                Write(" ");
                Emit(AriaRequiredAttr());
                Write(">\r\n\r\n            <div class=\"cf-hrs-grid-answer__scale-container\">\r\n                ");

                if (Question.HasLabelPanel)
                {
                    Write("                <div class=\"cf-hrs-grid-answer__scale-label-panel cf-label-panel ");
                    Emit(Question.RTL("cf-label-panel"));
                    Write("\" aria-hidden=\"true\">\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                    Emit(Question.MinLabel);
                    Write("</span>\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                    Emit(Question.MaxLabel);
                    Write("</span>\r\n                </div>\r\n                ");
                }

                Write("                <div class=\"cf-hrs-grid-answer__scale\">\r\n                    ");
                foreach (var scaleCode in Question.ScaleItems)
                {
                    Write("                    ");
                    var cssSelected = IsSelected(answer, scaleCode) ? "cf-hrs-grid-answer__scale-item--selected" : "";
                    Write("                    ");
                    var ariaSelected = IsSelected(answer, scaleCode) ? "true" : "false";
                    Write("                    <div class=\"cf-hrs-grid-answer__scale-item ");
                    Emit(cssSelected);
                    Write(" ");
                    Emit(GetStyleName(scaleCode));
                    Write("\" id=\"");
                    Emit(ScaleId(answer, scaleCode));
                    Write("\" tabindex=\"");
                    Emit(TabIndex(answer, scaleCode));
                    Write("\" role=\"radio\" aria-checked=\"");
                    Emit(ariaSelected);
                    Write("\" ");
                    Emit(AriaLabelByAnswerAndScaleTextsAttr(answer, Scale(scaleCode)));
                    Write(">");
                    Emit(ScaleText(scaleCode));
                    Write("</div>\r\n                    ");
                }
                Write("                </div>\r\n            </div>\r\n\r\n            ");

                if (ExcludeNonScored)
                {
                    Write("            <div class=\"cf-hrs-grid-answer__na\">\r\n                ");
                    foreach (var scaleCode in Question.NonScaleItems)
                    {
                        Write("                ");
                        var cssSelected = IsSelected(answer, scaleCode) ? "cf-hrs-grid-answer__na-item--selected" : "";
                        Write("                ");
                        var ariaSelected = IsSelected(answer, scaleCode) ? "true" : "false";
                        Write("                <div class=\"cf-hrs-grid-answer__na-item ");
                        Emit(cssSelected);
                        Write(" ");
                        Emit(GetStyleName(scaleCode));
                        Write("\" id=\"");
                        Emit(ScaleId(answer, scaleCode));
                        Write("\" tabindex=\"");
                        Emit(TabIndex(answer, scaleCode));
                        Write("\" role=\"radio\" aria-checked=\"");
                        Emit(ariaSelected);
                        Write("\" ");
                        Emit(AriaLabelByAnswerAndScaleTextsAttr(answer, Scale(scaleCode)));
                        Write(">");
                        Emit(ScaleText(scaleCode));
                        Write("</div>\r\n                ");
                    }
                    Write("            </div>\r\n            ");
                }

                Write("        </div>\r\n\r\n    </div>\r\n\r\n    ");
                if (answer.IsLastInGroup(Question.AnswerGroups))
                {
                    Write("        ");
                    Emit(GroupHelper.RenderEnd(group));
                    Write("\r\n    ");
                }
                Write("\r\n    ");
            }

            Write("    \r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
