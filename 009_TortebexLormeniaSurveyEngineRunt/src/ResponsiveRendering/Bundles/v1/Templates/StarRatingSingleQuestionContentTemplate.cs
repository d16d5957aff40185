namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.CodeDom.Compiler;
    using System.Linq;

    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    class StarRatingSingleQuestionContentTemplate : QuestionContentTemplate<SingleRatingViewModel>
    {
        public StarRatingSingleQuestionContentTemplate(SingleRatingViewModel question)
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

        private bool IsSelected(string answerCode)
        {
            if (Question.ScaleItems.Contains(answerCode))
            {
                return Question.ScaleItems.IndexOf(answerCode) <= Question.ScaleItems.IndexOf(Question.Value);
            }

            return Question.Value == answerCode;
        }

        private bool IsChecked(string answerCode)
        {
            return Question.Value == answerCode;
        }

        private string TabIndex(string answerCode)
        {
            var focused = false;

            if (string.IsNullOrWhiteSpace(Question.Value))
            {
                focused = Question.ScaleItems.First() == answerCode;
            }
            else
            {
                focused = IsChecked(answerCode);
            }

            return focused ? "0" : "-1";
        }

        private string AnswerText(string answerCode)
        {
            return Question.Answers.Single(x => x.Code == answerCode).Text;
        }

        private string GetStyleName(string answerCode)
        {
            return Question.Answers.FirstOrDefault(answer => answer.Code == answerCode)?.StyleName;
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-sr-single  ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-sr-single")));
            Write("\" role=\"radiogroup\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            Write(">\r\n    <div class=\"cf-sr-single__scale-container\">\t\r\n        ");

            if (Question.HasLabelPanel)
            {
                Write("        <div class=\"cf-sr-single__scale-label-panel cf-label-panel ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
                Write("\" aria-hidden=\"true\">\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                Write(ToStringHelper.ToStringWithCulture(Question.MinLabel));
                Write("</span>\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                Write(ToStringHelper.ToStringWithCulture(Question.MaxLabel));
                Write("</span>\r\n        </div>\r\n        ");
            }

            Write("\r\n        <div class=\"cf-sr-single__scale\">\r\n            ");
            foreach (var scaleCode in Question.ScaleItems)
            {
                Write(" \r\n            ");
                var selectedClass = IsSelected(scaleCode) ? "cf-sr-single__scale-item--selected" : "";
                Write("            ");
                var ariaChecked = IsChecked(scaleCode) ? "true" : "false";
                Write("            <span class=\"cf-sr-single__scale-item ");
                Write(ToStringHelper.ToStringWithCulture(selectedClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(scaleCode)));
                Write("\" tabindex=\"");
                Write(ToStringHelper.ToStringWithCulture(TabIndex(scaleCode)));
                Write("\" role=\"radio\" aria-checked=\"");
                Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                Write("\" aria-label=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerText(scaleCode).Encode()));
                Write("\"></span>\r\n            ");
            }
            Write("        </div>\t\r\n    </div>\r\n\r\n    ");

            if (ExcludeNonScored)
            {
                Write("        <div class=\"cf-sr-single__na\">\r\n            ");
                foreach (var nonScaleCode in Question.NonScaleItems)
                {
                    Write(" \r\n            ");
                    var selectedClass = IsSelected(nonScaleCode) ? "cf-sr-single__na-item--selected" : "";
                    Write("            ");
                    var ariaChecked = IsChecked(nonScaleCode) ? "true" : "false";
                    Write("            ");
                    var text = AnswerText(nonScaleCode);
                    Write("            <div class=\"cf-sr-single__na-item ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(GetStyleName(nonScaleCode)));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerId(nonScaleCode)));
                    Write("\" tabindex=\"");
                    Write(ToStringHelper.ToStringWithCulture(TabIndex(nonScaleCode)));
                    Write("\" role=\"radio\" aria-checked=\"");
                    Write(ToStringHelper.ToStringWithCulture(ariaChecked));
                    Write("\" aria-label=\"");
                    Write(ToStringHelper.ToStringWithCulture(text.Encode()));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(text));
                    Write("</div>\r\n            ");
                }
                Write("        </div>\r\n    ");
            }

            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
