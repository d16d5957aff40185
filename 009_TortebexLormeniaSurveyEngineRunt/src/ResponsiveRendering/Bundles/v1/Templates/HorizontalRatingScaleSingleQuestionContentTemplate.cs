using System.CodeDom.Compiler;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class HorizontalRatingScaleSingleQuestionContentTemplate : QuestionContentTemplate<SingleRatingViewModel>
    {
        public HorizontalRatingScaleSingleQuestionContentTemplate(SingleRatingViewModel question) :
            base(question)
        {
        }

        private bool ExcludeNonScored => Question.NonScaleItems.Any();

        private bool IsSelected(string answerCode)
        {
            return Question.Value == answerCode;
        }

        private string TabIndex(string answerCode)
        {
            var isTabbable = false;

            if (string.IsNullOrWhiteSpace(Question.Value))
            {
                isTabbable = Question.ScaleItems.First() == answerCode;
            }
            else
            {
                isTabbable = IsSelected(answerCode);
            }

            if (!isTabbable) return "-1";
            return "0";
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
            void Emit(object value) => Write(ToStringHelper.ToStringWithCulture(value));

            Write("\r\n<div class=\"cf-hrs-single ");
            Emit(Question.RTL("cf-hrs-single"));
            Write("\" role=\"radiogroup\" ");
            Emit(Question.AriaReadOnly());
            Write(" ");
            Emit(AriaLabelledByQuestionAttr());
            Write(" ");
            Emit(AriaRequiredAttr());
            Write(" ");
            Emit(AriaInvalidAttr(false));
            Write(" ");
            Emit(AriaErrorMessageAttr());
            Write(">\r\n    <div class=\"cf-hrs-single__scale-container\">\t\r\n        ");

            if (Question.HasLabelPanel)
            {
                Write("        <div class=\"cf-hrs-single__scale-label-panel cf-label-panel ");
                Emit(Question.RTL("cf-label-panel"));
                Write("\" aria-hidden=\"true\">\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
                Emit(Question.MinLabel);
                Write("</span>\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
                Emit(Question.MaxLabel);
                Write("</span>\r\n        </div>\r\n        ");
            }

            Write("\r\n        <div class=\"cf-hrs-single__scale\">\r\n            ");
            foreach (var answerCode in Question.ScaleItems)
            {
                Write(" \r\n            ");
                var cssSelected = IsSelected(answerCode) ? "cf-hrs-single__scale-item--selected" : "";
                Write("            ");
                var ariaSelected = IsSelected(answerCode) ? "true" : "false";
                Write("            ");
                var answerText = AnswerText(answerCode);
                Write("            <span class=\"cf-hrs-single__scale-item ");
                Emit(cssSelected);
                Write(" ");
                Emit(GetStyleName(answerCode));
                Write("\" id=\"");
                Emit(AnswerId(answerCode));
                Write("\" tabindex=\"");
                Emit(TabIndex(answerCode));
                Write("\" role=\"radio\" aria-checked=\"");
                Emit(ariaSelected);
                Write("\" aria-label=\"");
                Emit(answerText.Encode());
                Write("\">");
                Emit(answerText);
                Write("</span>\r\n            ");
            }
            Write("        </div>\r\n    </div>\r\n\r\n    ");

            if (ExcludeNonScored)
            {
                Write("    <div class=\"cf-hrs-single__na\">\r\n        ");
                foreach (var answerCode in Question.NonScaleItems)
                {
                    Write(" \r\n        ");
                    var cssSelected = IsSelected(answerCode) ? "cf-hrs-single__na-item--selected" : "";
                    Write("        ");
                    var ariaSelected = IsSelected(answerCode) ? "true" : "false";
                    Write("        ");
                    var answerText = AnswerText(answerCode);
                    Write("        <div class=\"cf-hrs-single__na-item ");
                    Emit(cssSelected);
                    Write(" ");
                    Emit(GetStyleName(answerCode));
                    Write("\" id=\"");
                    Emit(AnswerId(answerCode));
                    Write("\" tabindex=\"");
                    Emit(TabIndex(answerCode));
                    Write("\" role=\"radio\" aria-checked=\"");
                    Emit(ariaSelected);
                    Write("\" aria-label=\"");
                    Emit(answerText.Encode());
                    Write("\">");
                    Emit(answerText);
                    Write("</div>\r\n        ");
                }
                Write("    </div>\r\n    ");
            }

            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
