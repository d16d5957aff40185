using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerAnswerButtonsGridQuestionTemplate : Grid3DMobileInnerQuestionContentTemplate<GridViewModel>, IHtmlTemplate
    {
public InnerAnswerButtonsGridQuestionTemplate(GridViewModel question)
            : base(question)
        {
        }

        private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scale.Code;
        }

        private bool IsFirst(AnswerViewModel answer)
        {
            return answer.Code == Question.Answers.First().Code;
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-grid-wrapper\">\r\n    <div class=\"cf-grid ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid")));
            Write(" cf-grid-layout ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-grid-layout")));
            Write("\">\r\n\r\n\t    ");
            foreach (AnswerViewModel answer in Question.Answers)
            {
                Write("\r\n\t    ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("\t    <div class=\"cf-group-heading ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-group-heading")));
                    Write("\">\r\n\t\t    <div class=\"cf-group-heading__title\">");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.GetGroup(answer, Question.AnswerGroups).Title));
                    Write("</div>\r\n\t\t    <div class=\"cf-group-heading__content\">\r\n\t    ");
                }
                Write("\r\n\t    <div class=\"cf-grid-layout__row\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\">\r\n            <div class=\"cf-grid-layout__row-text\">\r\n                ");
                if (answer.Other != null)
                {
                    Write("                <input class=\"cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" type=\"text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                    Write("\" />\r\n\t\t        ");
                }
                else
                {
                    Write("                <div id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n\t\t        ");
                }
                Write("            </div>\r\n            <div class=\"cf-grid-layout__row-control\">\r\n                <div class=\"cf-list ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-list")));
                Write("\">\r\n                    ");
                foreach (AnswerViewModel scale in Question.Scales)
                {
                    Write("                    ");
                    string selectedClass = IsSelected(answer, scale) ? "cf-answer-button--selected" : "";
                    Write("\r\n                    <div class=\"cf-list__item cf-answer-button ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
                    Write("\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
                    Write("\">\r\n\t\t\t\t\t\t<div class=\"cf-answer-button__text\">");
                    Write(ToStringHelper.ToStringWithCulture(scale.Text));
                    Write("</div>\r\n\t\t\t\t\t</div>\r\n\r\n                    ");
                }
                Write("                </div>\r\n            </div>\r\n        </div>\r\n\r\n\t    ");
                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("\t\t    </div>\r\n\t    </div>\r\n\t    ");
                }
                Write("\r\n\t    ");
            }
            Write("    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
