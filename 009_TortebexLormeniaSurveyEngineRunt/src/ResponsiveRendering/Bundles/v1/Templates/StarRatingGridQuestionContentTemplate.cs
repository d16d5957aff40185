namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.CodeDom.Compiler;
    using System.Linq;

    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    class StarRatingGridQuestionContentTemplate : QuestionContentTemplate<GridRatingViewModel>
    {
        public StarRatingGridQuestionContentTemplate(GridRatingViewModel question)
            : base(question)
        {
        }

        private bool ExcludeNonScored
        {
            get
            {
                return Question.NonScaleItems.Any();
            }
        }

        private bool IsFirst(AnswerViewModel answer)
        {
            return answer.Code == Question.Answers.First().Code;
        }

        private bool IsSelected(AnswerViewModel answer, string scaleCode)
        {
            if (!Question.Values.ContainsKey(answer.Code))
            {
                return false;
            }

            var answerValue = Question.Values[answer.Code];
            if (Question.ScaleItems.Contains(scaleCode) && Question.ScaleItems.Contains(answerValue))
            {
                return Question.ScaleItems.IndexOf(scaleCode) <= Question.ScaleItems.IndexOf(answerValue);
            }

            return answerValue == scaleCode;
        }

        private bool IsChecked(AnswerViewModel answer, string scaleCode)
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
            var focused = false;

            // when no value is selected focus first cell of first row
            if (!Question.Values.ContainsKey(answer.Code))
            {
                focused = Question.ScaleItems.First() == scaleCode;
            }
            else
            {
                focused = IsChecked(answer, scaleCode);
            }

            return focused ? "0" : "-1";
        }

        private string GetStyleName(string scaleCode)
        {
            return Question.Scales.FirstOrDefault(scale => scale.Code == scaleCode)?.StyleName;
        }

        public override string TransformText()
        {
            Write(" \r\n\r\n<div class=\"cf-sr-grid cf-grid-layout ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-sr-grid")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            Write(">\r\n\r\n    ");

            if (Question.HasLabelPanel)
            {
                Write("    <div class=\"cf-sr-grid-answer cf-sr-grid-answer--fake-for-panel cf-grid-layout__row ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-sr-grid-answer")));
                Write("\" aria-hidden=\"true\">\n        <div class=\"cf-sr-grid-answer__text cf-grid-layout__row-text\"></div>\n        <div class=\"cf-sr-grid-answer__control cf-grid-layout__row-control\">\n            <div class=\"cf-sr-grid-answer__scale-container\">\n                <div class=\"cf-sr-grid-answer__scale-label-panel cf-label-panel ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
                Write("\">\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
                Write("</span>\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
                Write("</span>\r\n                </div>\r\n                <div class=\"cf-sr-grid-answer__scale\">\r\n                    ");
                foreach (var scaleCode in Question.ScaleItems)
                {
                    Write("                    <div class=\"cf-sr-grid-answer__scale-item\"></div>\r\n                    ");
                }
                Write("                </div>\r\n            </div>\r\n\r\n            ");

                if (ExcludeNonScored)
                {
                    Write("            <div class=\"cf-sr-grid-answer__na\">\r\n                ");
                    foreach (var nonScaleCode in Question.NonScaleItems)
                    {
                        Write("                <div class=\"cf-sr-grid-answer__na-item\">");
                        Write(ToStringHelper.ToStringWithCulture(ScaleText(nonScaleCode)));
                        Write("</div>\r\n                ");
                    }
                    Write("            </div>\r\n            ");
                }

                Write("        </div>\r\n    </div>\r\n   ");
            }

            Write("\r\n    ");

            foreach (var answer in Question.Answers)
            {
                Write("    ");
                var firstClass = IsFirst(answer) ? "cf-sr-grid-answer--first" : "";
                Write("    ");
                var group = answer.GetGroup(Question.AnswerGroups);
                Write("    ");
                if (answer.IsFirstInGroup(Question.AnswerGroups))
                {
                    Write("           ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n    ");
                }

                Write("\r\n    <div class=\"cf-sr-grid-answer ");
                Write(ToStringHelper.ToStringWithCulture(firstClass));
                Write(" cf-grid-layout__row ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-sr-grid-answer")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\">\r\n        <div class=\"cf-grid-layout__row-text\">\r\n            ");

                if (answer.Other != null)
                {
                    Write("            <input class=\"cf-sr-grid-answer__other cf-text-box cf-grid-layout__row-text-other ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                    Write("\" type=\"text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                    Write(" />\r\n            ");
                }
                else
                {
                    Write("            <div class=\"cf-sr-grid-answer__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n            ");
                }

                Write("        </div>\r\n        <div class=\"cf-sr-grid-answer__control cf-grid-layout__row-control\" role=\"radiogroup\" ");
                Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
                Write(">\r\n            <div class=\"cf-sr-grid-answer__scale-container\">\r\n                ");

                if (Question.HasLabelPanel)
                {
                    Write("                <div class=\"cf-sr-grid-answer__scale-label-panel cf-label-panel ");
                    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
                    Write("\" aria-hidden=\"true\">\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
                    Write("</span>\r\n                    <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                    Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
                    Write("</span>\r\n                </div>\r\n                ");
                }

                Write("                <div class=\"cf-sr-grid-answer__scale\">\r\n                    ");
                foreach (var scaleCode in Question.ScaleItems)
                {
                    Write("                    ");
                    var selectedClass = IsSelected(answer, scaleCode) ? "cf-sr-grid-answer__scale-item--selected" : "";
                    Write("                    ");
                    var ariaChecked = IsChecked(answer, scaleCode) ? "true" : "false";
                    Write("                    <div class=\"cf-sr-grid-answer__scale-item ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
                    Write("\" tabindex=\"");
                    Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scaleCode)));
                    Write("\" role=\"radio\" aria-checked=\"");
                    Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, Scale(scaleCode))));
                    Write("></div>\r\n                    ");
                }
                Write("                </div>\r\n            </div>\r\n\r\n            ");

                if (ExcludeNonScored)
                {
                    Write("            <div class=\"cf-sr-grid-answer__na\">\r\n                ");
                    foreach (var nonScaleCode in Question.NonScaleItems)
                    {
                        Write("                ");
                        var selectedClass = IsSelected(answer, nonScaleCode) ? "cf-sr-grid-answer__na-item--selected" : "";
                        Write("                ");
                        var ariaChecked = IsChecked(answer, nonScaleCode) ? "true" : "false";
                        Write("                <div class=\"cf-sr-grid-answer__na-item ");
                        Write(ToStringHelper.ToStringWithCulture(selectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(GetStyleName(nonScaleCode)));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, nonScaleCode)));
                        Write("\" tabindex=\"");
                        Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, nonScaleCode)));
                        Write("\" role=\"radio\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, Scale(nonScaleCode))));
                        Write(">");
                        Write(ToStringHelper.ToStringWithCulture(ScaleText(nonScaleCode)));
                        Write("</div>\r\n                ");
                    }
                    Write("            </div>\r\n            ");
                }

                Write("        </div>\r\n    </div>\r\n\r\n    ");

                if (answer.IsLastInGroup(Question.AnswerGroups))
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
