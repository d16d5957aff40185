using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class InnerGridDropdownQuestionTemplate : Grid3DMobileInnerQuestionContentTemplate<GridViewModel>, IHtmlTemplate
    {
public InnerGridDropdownQuestionTemplate(GridViewModel question)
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
                Write("\r\n        ");
                AnswerGroupViewModel group = ViewModelExtensions.GetGroup(answer, Question.AnswerGroups);
                Write("\t    ");
                if (ViewModelExtensions.IsFirstInGroup(answer, Question.AnswerGroups))
                {
                    Write("            ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
                    Write("\r\n\t    ");
                }
                Write("\r\n\t    <div class=\"cf-grid-layout__row\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
                Write("\">\r\n            <div class=\"cf-grid-layout__row-text\">\r\n                ");
                if (answer.Other != null)
                {
                    Write("                <input class=\"cf-text-box ");
                    Write(ToStringHelper.ToStringWithCulture(answer.StyleName));
                    Write(" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                    Write("\" type=\"text\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                    Write("\" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
                    Write("\" placeholder=\"");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                    Write("  />\r\n\t\t        ");
                }
                else
                {
                    Write("                <div id=\"");
                    Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(answer.Text));
                    Write("</div>\r\n\t\t        ");
                }
                Write("            </div>\r\n            <div class=\"cf-grid-layout__row-control\">\r\n\t\t\t\t <select class=\"cf-dropdown ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-dropdown")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(AnswerInputId(answer)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                Write(" >\r\n\t\t\t\t\t<option class=\"cf-dropdown__item\" value=\"\">");
                Write(ToStringHelper.ToStringWithCulture(Question.DropdownTitle));
                Write("</option>\r\n\r\n\t\t\t\t\t");
                foreach (AnswerViewModel scale in Question.Scales)
                {
                    Write(" \r\n\r\n\t\t\t\t\t");
                    string selectedClass = IsSelected(answer, scale) ? "cf-dropdown__item--selected" : "";
                    Write("\t\t\t\t\t");
                    string selectedAttribute = IsSelected(answer, scale) ? "selected" : "";
                    Write("\t\t\t\t\t<option class=\"cf-dropdown__item ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(selectedAttribute));
                    Write(" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(scale.Code));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(scale.Text));
                    Write("</option>\r\n\r\n\t\t\t\t\t");
                }
                Write("\t\t\t\t</select>\r\n            </div>\r\n        </div>\r\n\r\n\t    ");
                if (ViewModelExtensions.IsLastInGroup(answer, Question.AnswerGroups))
                {
                    Write("            ");
                    Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
                    Write("\r\n\t    ");
                }
                Write("\r\n\t    ");
            }
            Write("    </div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
