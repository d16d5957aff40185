namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class DragNDropRankingQuestionContentTemplate : QuestionContentTemplate<RankingViewModel>
    {
        public DragNDropRankingQuestionContentTemplate(RankingViewModel model)
            : base(model)
        {
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        private bool IsSelected(AnswerViewModel answer)
        {
            return Question.Values.ContainsKey(answer.Code);
        }

        private bool IsDisabled(AnswerViewModel answer)
        {
            return ((Question.Values.Count >= Question.MultiCount.Equal) || (Question.Values.Count >= Question.MultiCount.Max)) && !IsSelected(answer);
        }

        private string OtherValue(AnswerViewModel answer)
        {
            return Question.OtherValues.ContainsKey(answer.Code) ? Question.OtherValues[answer.Code].Encode() : null;
        }

        private int GetRankedAnswersMaxCount()
        {
            if (Question.MultiCount.Equal.HasValue)
                return Question.MultiCount.Equal.Value;

            if (Question.MultiCount.Max.HasValue)
                return Question.MultiCount.Max.Value;

            return Question.Answers.Count();
        }

        private bool HasCounter()
        {
            return Question.Required || Question.MultiCount.Max.HasValue;
        }

        private AnswerViewModel GetRankedAnswer(int rank)
        {
            var answerCode = Question.Values.FirstOrDefault(pair => pair.Value == rank).Key;
            return answerCode == null ? null : Question.Answers.First(answer => answer.Code == answerCode);
        }

        private string GetAnswerColorStyle(AnswerViewModel answer)
        {
            if (!IsSelected(answer) || string.IsNullOrEmpty(answer.BackgroundColor))
                return "";
            return "style=\"background-color: " + answer.BackgroundColor + "; border-color:" + answer.BackgroundColor + "\"";
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-dnd-ranking ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-dnd-ranking")));
            Write("\">\r\n    <div class=\"cf-dnd-ranking__unranked-list cf-dnd-ranking-list cf-dnd-ranking-list--unranked ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-dnd-ranking-list")));
            Write("\">\r\n        <div class=\"cf-dnd-ranking-list__item-list\">\r\n        ");

            foreach (var answer in Question.Answers)
            {
                Write("            ");
                if (!IsSelected(answer))
                {
                    Write("                ");
                    var disabledClass = IsDisabled(answer) ? "cf-dnd-ranking-answer--disabled" : "";
                    Write("                <div class=\"cf-dnd-ranking-list__item cf-dnd-ranking-answer ");
                    Write(ToStringHelper.ToStringWithCulture(disabledClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-dnd-ranking-answer")));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerId(answer.Code)));
                    Write("\" data-answer-code=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.Code));
                    Write("\">\r\n                    <div class=\"cf-dnd-ranking-answer__rank\"></div>\r\n\r\n                    ");
                    if (answer.IsOther)
                    {
                        Write("                        <input class=\"cf-text-box cf-text-box--text-aligned cf-dnd-ranking-answer__other ");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                        Write("\" type=\"text\" ");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                        Write(" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                        Write("\" ");
                        Write(ToStringHelper.ToStringWithCulture(IsDisabled(answer) ? "disabled" : ""));
                        Write(" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherValue(answer)));
                        Write("\" placeholder=\"");
                        Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                        Write("\" autocomplete=\"off\"/>\r\n                    ");
                    }
                    else
                    {
                        Write("                        <div class=\"cf-dnd-ranking-answer__text\">");
                        Write(ToStringHelper.ToStringWithCulture(answer.Text));
                        Write("</div>\r\n                    ");
                    }
                    Write("\r\n                    <div class=\"cf-dnd-ranking-answer__handle\"></div>\r\n                </div>\r\n            ");
                }
                Write("        ");
            }

            Write("        </div>\r\n    </div>\r\n    <div class=\"cf-dnd-ranking__ranked-list cf-dnd-ranking-list cf-dnd-ranking-list--ranked ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-dnd-ranking-list")));
            Write("\">\r\n        <div class=\"cf-dnd-ranking-list__item-list\">\r\n            ");

            for (var index = 0; index < GetRankedAnswersMaxCount(); index++)
            {
                Write("                ");
                var rank = index + 1;
                Write("                ");
                var rankedAnswer = GetRankedAnswer(rank);
                Write("                ");
                if (rankedAnswer != null)
                {
                    Write("                    <div class=\"cf-dnd-ranking-list__item cf-dnd-ranking-answer cf-dnd-ranking-answer--ranked ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-dnd-ranking-answer")));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(rankedAnswer)));
                    Write(" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerId(rankedAnswer.Code)));
                    Write("\" data-answer-code=\"");
                    Write(ToStringHelper.ToStringWithCulture(rankedAnswer.Code));
                    Write("\">\r\n                        <div class=\"cf-dnd-ranking-answer__rank\">");
                    Write(ToStringHelper.ToStringWithCulture(rank));
                    Write("</div>\r\n                        ");
                    if (rankedAnswer.IsOther)
                    {
                        Write("                            <input class=\"cf-text-box cf-text-box--text-aligned cf-dnd-ranking-answer__other ");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                        Write("\" type=\"text\" ");
                        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                        Write(" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(rankedAnswer)));
                        Write("\" value=\"");
                        Write(ToStringHelper.ToStringWithCulture(OtherValue(rankedAnswer)));
                        Write("\" placeholder=\"");
                        Write(ToStringHelper.ToStringWithCulture(rankedAnswer.Text.Encode()));
                        Write("\" autocomplete=\"off\"/>\r\n                        ");
                    }
                    else
                    {
                        Write("                            <div class=\"cf-dnd-ranking-answer__text\">");
                        Write(ToStringHelper.ToStringWithCulture(rankedAnswer.Text));
                        Write("</div>\r\n                        ");
                    }
                    Write("\r\n                        <div class=\"cf-dnd-ranking-answer__handle\"></div>\r\n                    </div>  \r\n                ");
                }
                Write("            ");
            }

            Write("            </div>\r\n        ");
            if (HasCounter())
            {
                Write("\r\n        <div class=\"cf-dnd-ranking-list__counter\">");
                Write(ToStringHelper.ToStringWithCulture(Question.Values.Count));
                Write(" / ");
                Write(ToStringHelper.ToStringWithCulture(GetRankedAnswersMaxCount()));
                Write("</div>\r\n        ");
            }
            Write("    </div>\r\n</div>\r\n");
            return GenerationEnvironment.ToString();
        }
    }
}
