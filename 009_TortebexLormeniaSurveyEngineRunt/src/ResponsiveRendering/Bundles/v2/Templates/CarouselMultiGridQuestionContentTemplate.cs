namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.CodeDom.Compiler;
    using System.Linq;
    using System;
    using ViewModels;
    using ResponsiveRendering.Templates;
    using Templates.Common.Controls;
    
    [GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class CarouselMultiGridQuestionContentTemplate : QuestionContentTemplate<Grid3DViewModel>
    {
        private readonly string _currentQuestionId;
        private string _backButtonMessage;
        private string _nextButtonMessage;

        public CarouselMultiGridQuestionContentTemplate(
            Grid3DViewModel question,
            string backButtonMessage,
            string nextButtonMessage
        ) : base (question)
        {
            _currentQuestionId = FindCurrentQuestionId();
            _backButtonMessage = backButtonMessage;
            _nextButtonMessage = nextButtonMessage;
        }

        private string FindCurrentQuestionId()
        {
            var firstIncompleteQuestion = Question.Questions.Cast<MultiViewModel>().FirstOrDefault(innerQuestion => innerQuestion.Values.Count == 0);
            return firstIncompleteQuestion != null
                ? firstIncompleteQuestion.QuestionId
                : Question.Questions.LastOrDefault()?.QuestionId;
        }

        private string CarouselTextItemId(QuestionWithAnswersViewModel innerQuestion)
        {
            return innerQuestion.QuestionId + "_carousel_text";
        }

        private string CarouselPagingItemId(QuestionWithAnswersViewModel innerQuestion)
        {
            return innerQuestion.QuestionId + "_carousel_paging";
        }

        private string CarouselContentItemId(QuestionWithAnswersViewModel innerQuestion)
        {
            return innerQuestion.QuestionId + "_carousel_content";
        }

        private string InnerQuestionAnswerId(QuestionViewModel question, AnswerViewModel answer)
        {
            return question.QuestionId + "_" + answer.Code;
        }

        private string InnerQuestionAnswerControlId(QuestionViewModel question, AnswerViewModel answer)
        {
            return question.QuestionId + "_" + answer.Code + "_control";
        }

        private string InnerQuestionTextId(QuestionViewModel question)
        {
            return question.QuestionId + "_text";
        }

        private string InnerQuestionAnswerOtherId(QuestionViewModel question, AnswerViewModel answer)
        {
            return question.QuestionId + "_" + answer.Code + "_other";
        }

        private string AriaLabelByInnerQuestionAndAnswerTextsAttr(QuestionViewModel question, AnswerViewModel answer)
        {
            return "aria-label=\"" + question.Text.Encode() + " " + answer.Text.Encode() + "\"";
        }

        private bool IsCurrent(string questionId)
        {
            return questionId == _currentQuestionId;
        }

        private bool IsComplete(string questionId)
        {
            return Question.Questions.Cast<MultiViewModel>().FirstOrDefault(innerQuestion => innerQuestion.QuestionId == questionId && innerQuestion.Values.Count != 0) != null;
        }

        private bool IsFirst(string questionId)
        {
            return questionId == Question.Questions.FirstOrDefault()?.QuestionId;
        }

        private bool IsLast(string questionId)
        {
            return questionId == Question.Questions.LastOrDefault()?.QuestionId;
        }

        private bool IsSelected(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            return (question as MultiViewModel).Values.Contains(answer.Code);
        }

        private string OtherTabIndex(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            if (IsSelected(question, answer))
            {
                return "0";
            }
            else
            {
                return "-1";
            }
        }

        private string OtherHidden(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            if (IsSelected(question, answer))
            {
                return "false";
            }
            else
            {
                return "true";
            }
        }

        protected string GetAnswerStyleAttr(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            if (IsSelected(question, answer) && !string.IsNullOrEmpty(answer.BackgroundColor))
            {
                return "style=\"background-color:" + answer.BackgroundColor + "; border-color:" + answer.BackgroundColor + "\"";
            }

            return "";
        }

        protected string RenderImageControl(QuestionWithAnswersViewModel question, AnswerViewModel answer)
        {
            var template = new ImageControlTemplate(
                InnerQuestionAnswerControlId(question, answer),
                answer.ImagesSettings,
                answer.Text,
                IsSelected(question, answer),
                false,
                "checkbox",
                "0",
                Question.AriaReadOnly(),
                question.Text.Encode() + " " + answer.Text.Encode()
            );

            return template.Render();
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-carousel ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-carousel")));
            Write("\">\r\n    <div class=\"cf-carousel__control\">\r\n        <div class=\"cf-carousel__control-row\">\r\n            ");

            var backDisabledClass = IsFirst(_currentQuestionId) ? "cf-carousel__navigation-button--disabled" : "";
            Write("            ");
            var backTabIndex = IsFirst(_currentQuestionId) ? "-1" : "0";
            Write("            ");
            var backHidden = IsFirst(_currentQuestionId) ? "true" : "false";
            Write("            ");
            var nextDisabledClass = IsLast(_currentQuestionId) ? "cf-carousel__navigation-button--disabled" : "";
            Write("            ");
            var nextTabIndex = IsLast(_currentQuestionId) ? "-1" : "0";
            Write("            ");
            var nextHidden = IsLast(_currentQuestionId) ? "true" : "false";

            Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--back ");
            Write(ToStringHelper.ToStringWithCulture(backDisabledClass));
            Write("\" role=\"button\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(_backButtonMessage));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(backTabIndex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(backHidden));
            Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");

            foreach (QuestionWithAnswersViewModel innerQuestion in Question.Questions)
            {
                Write("            ");
                var textHidden = IsCurrent(innerQuestion.QuestionId) ? "false" : "true";
                Write("            ");
                var textCurrentClass = IsCurrent(innerQuestion.QuestionId) ? "cf-carousel__text--current" : "";
                Write("                <div class=\"cf-carousel__text ");
                Write(ToStringHelper.ToStringWithCulture(textCurrentClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselTextItemId(innerQuestion)));
                Write("\" aria-hidden=\"");
                Write(ToStringHelper.ToStringWithCulture(textHidden));
                Write("\">\r\n                <span id=\"");
                Write(ToStringHelper.ToStringWithCulture(InnerQuestionTextId(innerQuestion)));
                Write("\">");
                Write(ToStringHelper.ToStringWithCulture(innerQuestion.Text));
                Write("</span>\r\n                </div>\r\n            ");
            }

            Write("            </div>\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button--next ");
            Write(ToStringHelper.ToStringWithCulture(nextDisabledClass));
            Write("\" role=\"button\" aria-label=\"");
            Write(ToStringHelper.ToStringWithCulture(_nextButtonMessage));
            Write("\" tabindex=\"");
            Write(ToStringHelper.ToStringWithCulture(nextTabIndex));
            Write("\" aria-hidden=\"");
            Write(ToStringHelper.ToStringWithCulture(nextHidden));
            Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\">\r\n        ");

            foreach (QuestionWithAnswersViewModel innerQuestion in Question.Questions)
            {
                Write("            ");
                var pagingCurrentClass = IsCurrent(innerQuestion.QuestionId) ? "cf-carousel__paging-item--current" : "";
                Write("            ");
                var pagingCompleteClass = IsComplete(innerQuestion.QuestionId) ? "cf-carousel__paging-item--complete" : "";
                Write("            ");
                var pagingPressed = IsCurrent(innerQuestion.QuestionId) ? "true" : "false";
                Write("            <div class=\"cf-carousel__paging-item ");
                Write(ToStringHelper.ToStringWithCulture(pagingCompleteClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(pagingCurrentClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselPagingItemId(innerQuestion)));
                Write("\" role=\"button\" aria-label=\"");
                Write(ToStringHelper.ToStringWithCulture(innerQuestion.Text.Encode()));
                Write("\" aria-pressed=\"");
                Write(ToStringHelper.ToStringWithCulture(pagingPressed));
                Write("\" tabindex=\"0\"></div>\r\n        ");
            }

            Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"polite\">\r\n    ");

            foreach (QuestionWithAnswersViewModel innerQuestion in Question.Questions)
            {
                Write("    ");
                var contentCurrentClass = IsCurrent(innerQuestion.QuestionId) ? "cf-carousel__content-item--current" : "";
                Write("        <div class=\"cf-carousel__content-item ");
                Write(ToStringHelper.ToStringWithCulture(contentCurrentClass));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(CarouselContentItemId(innerQuestion)));
                Write("\">\r\n            <div class=\"cf-carousel-grid-answer\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(innerQuestion.QuestionId));
                Write("\" >\r\n                <div class=\"cf-list cf-list--inline-two-columns  ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
                Write("\" role=\"group\" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
                Write(">\r\n                ");

                foreach (AnswerViewModel answer in innerQuestion.Answers)
                {
                    Write("                    <div class=\"cf-list__item\">\r\n                        ");
                    if (answer.ImagesSettings != null)
                    {
                        Write("\r\n                        ");
                        var imageSelectedClass = IsSelected(innerQuestion, answer) ? "cf-image-answer--selected" : "";
                        Write("\r\n                        <div class=\"cf-image-answer ");
                        Write(ToStringHelper.ToStringWithCulture(imageSelectedClass));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerId(innerQuestion, answer)));
                        Write("\">\r\n                            <div class=\"cf-image-answer__control\">\r\n                                ");
                        Write(ToStringHelper.ToStringWithCulture(RenderImageControl(innerQuestion, answer)));
                        Write("\r\n                            </div>\r\n                        </div>\r\n                        \r\n                        ");
                    }
                    else
                    {
                        Write("\r\n                        ");
                        var answerSelectedClass = IsSelected(innerQuestion, answer) ? "cf-button-answer--selected" : "";
                        Write("\r\n                        <div class=\"cf-button-answer cf-button-answer--carousel ");
                        Write(ToStringHelper.ToStringWithCulture(answerSelectedClass));
                        Write("\" id=\"");
                        Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerId(innerQuestion, answer)));
                        Write("\">\r\n                            ");
                        var buttonSelectedClass = IsSelected(innerQuestion, answer) ? "cf-button--selected" : "";
                        Write("                            ");
                        var buttonChecked = IsSelected(innerQuestion, answer) ? "true" : "false";
                        Write("                            <div id=\"");
                        Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerControlId(innerQuestion, answer)));
                        Write("\" class=\"cf-button ");
                        Write(ToStringHelper.ToStringWithCulture(buttonSelectedClass));
                        Write(" cf-button-answer__button\" role=\"checkbox\" aria-checked=\"");
                        Write(ToStringHelper.ToStringWithCulture(buttonChecked));
                        Write("\" tabindex=\"0\" ");
                        Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(AriaLabelByInnerQuestionAndAnswerTextsAttr(innerQuestion, answer)));
                        Write(" ");
                        Write(ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(innerQuestion, answer)));
                        Write(">\r\n                                ");
                        if (answer.IsOther)
                        {
                            Write("                                    <input type=\"text\" id=\"");
                            Write(ToStringHelper.ToStringWithCulture(InnerQuestionAnswerOtherId(innerQuestion, answer)));
                            Write("\" class=\"cf-text-box ");
                            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                            Write(" cf-button-answer__other cf-button-answer__other--inside\" placeholder=\"");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                            Write("\" value=\"");
                            Write(ToStringHelper.ToStringWithCulture(answer.Other.Value.Encode()));
                            Write("\" tabindex=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherTabIndex(innerQuestion, answer)));
                            Write("\"  aria-hidden=\"");
                            Write(ToStringHelper.ToStringWithCulture(OtherHidden(innerQuestion, answer)));
                            Write("\"  ");
                            Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
                            Write(" ");
                            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                            Write("/>\r\n                                ");
                        }
                        else
                        {
                            Write("                                    <div class=\"cf-button-answer__text\">");
                            Write(ToStringHelper.ToStringWithCulture(answer.Text));
                            Write("</div>\r\n                                ");
                        }
                        Write("                            </div>\r\n                        </div>\r\n\r\n                        ");
                    }
                    Write("                    </div>\r\n                ");
                }

                Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
            }

            Write("    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
