namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class DropdownSingleQuestionContentTemplate : QuestionContentTemplate<SingleViewModel>
    {
        public DropdownSingleQuestionContentTemplate(SingleViewModel question) : base(question)
        {
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        private bool IsSelected(AnswerViewModel answer) => Question.IsAnswerSelected(answer);

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-dd-answer\">\r\n    <select class=\"cf-dd-answer__input cf-dropdown ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-dropdown")));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            Write(" id=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            Write(">\r\n        <option class=\"cf-dropdown__item\" value=\"\">");
            Write(ToStringHelper.ToStringWithCulture(Question.DropdownTitle));
            Write("</option>\r\n\r\n        ");
            foreach (var answer in Question.Answers)
            {
                Write(" \r\n\r\n        ");
                if (answer.IsFirstInGroup(Question.AnswerGroups))
                {
                    Write("        <optgroup label=\"");
                    Write(ToStringHelper.ToStringWithCulture(answer.GetGroup(Question.AnswerGroups).Title));
                    Write("\">\r\n        ");
                }
                Write("\r\n        ");
                var selectedClass = IsSelected(answer) ? "cf-dropdown__item--selected" : "";
                Write("        ");
                var selectedAttr = IsSelected(answer) ? "selected" : "";
                Write("        <option class=\"cf-dropdown__item ");
                Write(ToStringHelper.ToStringWithCulture(selectedClass));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(selectedAttr));
                Write(" value=\"");
                Write(ToStringHelper.ToStringWithCulture(answer.Code));
                Write("\">");
                Write(ToStringHelper.ToStringWithCulture(answer.Text));
                Write("</option>\r\n\r\n        ");
                if (answer.IsLastInGroup(Question.AnswerGroups))
                {
                    Write("        </optgroup>\r\n        ");
                }
                Write("\r\n        ");
            }
            Write("    </select>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
