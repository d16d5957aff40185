using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerAnswerButtonsSingleQuestionTemplate : Grid3DMobileInnerQuestionContentTemplate<SingleViewModel>, IHtmlTemplate
    {
public InnerAnswerButtonsSingleQuestionTemplate(SingleViewModel question)
            : base(question)
        {
        }

        private bool IsSelected(AnswerViewModel answer)
        {
            return !string.IsNullOrWhiteSpace(Question.Value) && Question.Value == answer.Code;
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-list ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-list")));
            Write("\">\r\n\t");
            foreach (AnswerViewModel answer in Question.Answers)
            {
                Write(" \r\n    ");
                string selectedClass = IsSelected(answer) ? "cf-answer-button--selected" : "";
                Write("\r\n\t\t");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("\t\t<div class=\"cf-group-heading ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-group-heading")));
                    Write("\">\r\n\t\t\t<div class=\"cf-group-heading__title\">");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.GetGroup(answer, Question.AnswerGroups).Title));
                    Write("</div>\r\n\t\t\t<div class=\"cf-group-heading__content\">\r\n\t\t");
                }
                Write("\r\n\t\t<div class=\"cf-list__item cf-answer-button ");
                Write(ToStringHelper.ToStringWithCulture(selectedClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\">\r\n\t\t\t");
                if (answer.Other != null)
                {
                    Write("                <input id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" type=\"text\" class=\"cf-answer-button__other-input cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write(" />\r\n\t\t\t");
                }
                else
                {
                    Write("\t\t\t\t<div class=\"cf-answer-button__text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n\t\t\t");
                }
                Write("\t\t</div>\r\n\r\n\t\t");
                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("\t\t\t</div>\r\n\t\t</div>\r\n\t\t");
                }
                Write("\r\n\t");
            }
            Write("</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
