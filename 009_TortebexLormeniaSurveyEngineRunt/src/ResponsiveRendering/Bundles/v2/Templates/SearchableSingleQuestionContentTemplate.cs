namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using System.Linq;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class SearchableSingleQuestionContentTemplate : QuestionContentTemplate<SearchableSingleViewModel>
    {
        private readonly string _searchMessage;
        private readonly string _loadMoreMessage;
        private readonly string _selectedAnswersMessage;
        private readonly string _noResultMessage;

        public SearchableSingleQuestionContentTemplate(SearchableSingleViewModel question, string searchMessage,
            string loadMoreMessage, string selectedAnswersMessage, string noResultMessage)
            : base(question)
        {
            _searchMessage = searchMessage;
            _loadMoreMessage = loadMoreMessage;
            _selectedAnswersMessage = selectedAnswersMessage;
            _noResultMessage = noResultMessage;

            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        private int SelectedAnswersCount()
        {
            return Question.SelectedAnswers.Count();
        }

        private string SearchableAnswerListId()
        {
            return Question.QuestionId + "_searchable_answers";
        }

        private string SelectedAnswerListId()
        {
            return Question.QuestionId + "_selected_answers";
        }

        private string SelectedAnswerId(AnswerViewModel answer)
        {
            return AnswerId(answer) + "_selected";
        }

        private bool IsSelected(AnswerViewModel answer)
        {
            return !string.IsNullOrWhiteSpace(Question.Value) && Question.Value == answer.Code;
        }

        private string GetSelectedAnswerText(AnswerViewModel answer)
        {
            if (!Question.OtherValues.ContainsKey(answer.Code))
            {
                return answer.Text;
            }

            return Question.OtherValues[answer.Code].Encode();
        }

        private string GetOtherValue(AnswerViewModel answer)
        {
            if (!Question.OtherValues.ContainsKey(answer.Code))
            {
                return string.Empty;
            }

            return Question.OtherValues[answer.Code].Encode();
        }

        private string GetAnswerColorStyle(AnswerViewModel answer)
        {
            if (!IsSelected(answer) || string.IsNullOrEmpty(answer.BackgroundColor))
            {
                return "";
            }

            return $"style=\"background-color: {answer.BackgroundColor}; border-color: {answer.BackgroundColor}\"";
        }

        private void WriteAnswerItemStart(AnswerViewModel answer)
        {
            Write("                    <div class=\"cf-list__item\">\r\n                        ");
            string answerSelectedClass = IsSelected(answer) ? "cf-radio-answer--selected" : "";
            Write("                        <div class=\"cf-radio-answer ");
            Write(ToStringHelper.ToStringWithCulture(answerSelectedClass));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            Write("\">\r\n                            <div class=\"cf-radio-answer__control\">\r\n                                ");
            string radioSelectedClass = IsSelected(answer) ? "cf-radio--selected" : "";
            Write("                                <div id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerControlId(answer)));
            Write("\" class=\"cf-radio ");
            Write(ToStringHelper.ToStringWithCulture(radioSelectedClass));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(GetAnswerColorStyle(answer)));
            Write("></div>\r\n                            </div>\r\n                            <div class=\"cf-radio-answer__content\">\r\n                                ");
        }

        private void WriteTextAnswer(AnswerViewModel answer)
        {
            WriteAnswerItemStart(answer);
            Write("<div class=\"cf-radio-answer__text\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            Write("\">\r\n                                    ");
            Write(ToStringHelper.ToStringWithCulture(answer.Text));
            Write("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                    ");
        }

        private void WriteOtherAnswer(AnswerViewModel answer)
        {
            WriteAnswerItemStart(answer);
            Write("<input type=\"text\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            Write("\" class=\"cf-radio-answer__other cf-text-box ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            Write("\" placeholder=\"");
            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
            Write("\" value=\"");
            Write(ToStringHelper.ToStringWithCulture(GetOtherValue(answer)));
            Write("\"/>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                    ");
        }

        public override string TransformText()
        {
            Write("\r\n");
            string hasMoreAnswersClass = Question.HasMoreAnswers ? "cf-searchable-question--has-more-answers" : "";
            Write("<div class=\"cf-searchable-question ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-searchable-question")));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(hasMoreAnswersClass));
            Write("\">\n    <div class=\"cf-searchable-question__answers-column\">\n        <div class=\"cf-searchable-question__filtered-answers\">\n            <div class=\"cf-searchable-question__title cf-searchable-question__title--filtered-answers\">\n                <input type=\"text\" class=\"cf-text-box cf-searchable-question__search\" placeholder=\"");
            Write(ToStringHelper.ToStringWithCulture(_searchMessage.Encode()));
            Write("\"/>\r\n                <div class=\"cf-searchable-question__selected-count cf-searchable-question__selected-count--in-search-panel\">");
            Write(ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            Write("</div>\n                <div class=\"cf-searchable-question__expand\"></div>\n            </div>\n            <div class=\"cf-searchable-question__answer-list-wrapper cf-searchable-question__answer-list-wrapper--filtered-answers\">\n                <div class=\"cf-list ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            Write(" cf-searchable-question__filtered-answer-list\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(SearchableAnswerListId()));
            Write("\">\r\n                    ");
            foreach (AnswerViewModel answer in Question.FilteredAnswers)
            {
                WriteTextAnswer(answer);
            }
            Write("                </div>\r\n                <div class=\"cf-searchable-question__no-result\">");
            Write(ToStringHelper.ToStringWithCulture(_noResultMessage));
            Write("</div>\r\n                <div class=\"cf-searchable-question__load-more\">");
            Write(ToStringHelper.ToStringWithCulture(_loadMoreMessage));
            Write("</div>\n                <div class=\"cf-searchable-question__loader\">\n                    <div class=\"cf-loader\">\n                        <div class=\"cf-loader__element\"></div>\n                        <div class=\"cf-loader__element\"></div>\n                        <div class=\"cf-loader__element\"></div>\n                    </div>\n                </div>\n            </div>\n        </div>\n        ");
            if (Question.OtherAnswers.Any() || Question.LockedAnswers.Any())
            {
                Write("        <div class=\"cf-searchable-question__other-answers\">\r\n            <div class=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div class=\"cf-list ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
                Write("\"> \r\n                    ");
                foreach (AnswerViewModel answer in Question.LockedAnswers)
                {
                    WriteTextAnswer(answer);
                }
                Write("\r\n                    ");
                foreach (AnswerViewModel answer in Question.OtherAnswers)
                {
                    WriteOtherAnswer(answer);
                }
                Write("                </div>\r\n            </div>\r\n        </div>\r\n        ");
            }
            Write("    </div>\r\n    <div class=\"cf-searchable-question__selected-answers-column\">\r\n        <div class=\"cf-searchable-question__selected-answers\">\r\n            <div class=\"cf-searchable-question__title\"><div class=\"cf-searchable-question__collapse\"></div>");
            Write(ToStringHelper.ToStringWithCulture(_selectedAnswersMessage));
            Write("<div class=\"cf-searchable-question__selected-count\">");
            Write(ToStringHelper.ToStringWithCulture(SelectedAnswersCount()));
            Write("</div></div>\r\n            <div class=\"cf-searchable-question__answer-list-wrapper\">\r\n                <div class=\"cf-list ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(SelectedAnswerListId()));
            Write("\">\r\n                    ");
            foreach (AnswerViewModel answer in Question.SelectedAnswers)
            {
                Write("                    <div class=\"cf-list__item\">\r\n                        <div class=\"cf-searchable-question__selected-answer\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(SelectedAnswerId(answer)));
                Write("\">\r\n                            <div class=\"cf-searchable-question__selected-answer-text\">");
                Write(ToStringHelper.ToStringWithCulture(GetSelectedAnswerText(answer)));
                Write("</div>\r\n                            <div class=\"cf-searchable-question__selected-answer-remove\"></div>\r\n                        </div>\r\n                    </div>\r\n                    ");
            }
            Write("                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
