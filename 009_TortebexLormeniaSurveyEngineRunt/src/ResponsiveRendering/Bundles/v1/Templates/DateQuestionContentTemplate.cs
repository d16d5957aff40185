namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class DateQuestionContentTemplate : QuestionContentTemplate<DateViewModel>
    {
        public DateQuestionContentTemplate(DateViewModel question) : base(question)
        {
            this.QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-date-answer ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-date-answer")));
            Write("\">\r\n    <input type=\"date\" class=\"cf-date-answer__input cf-text-box cf-text-box--date  ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
            Write("\" value=\"");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(Question.Value)));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            Write("/>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
