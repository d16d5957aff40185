namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class EmailQuestionContentTemplate : QuestionContentTemplate<EmailViewModel>
    {
        public EmailQuestionContentTemplate(EmailViewModel question) : base(question)
        {
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-email-answer ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-email-answer")));
            Write("\">\r\n    <input type=\"email\" class=\"cf-email-answer__input cf-text-box cf-text-box--email ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
            Write("\" value=\"");
            Write(ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
            Write("\" ");
            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            Write(" />\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
