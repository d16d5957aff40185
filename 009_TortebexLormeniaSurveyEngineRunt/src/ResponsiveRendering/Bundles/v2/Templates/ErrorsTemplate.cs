namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class ErrorsTemplate: TemplateBase, IHtmlTemplate
    {
        private readonly string _questionId;
        private readonly string[] _errorMessages;
        private readonly string _errorBlockClass;

        private string QuestionErrorId() => _questionId + "_error";

        private string QuestionErrorListId() => _questionId + "_error_list";

        public ErrorsTemplate(string questionId, string[] errorMessages)
        {
            this._questionId = questionId;
            this._errorMessages = errorMessages;
            this._errorBlockClass = BuildCssClass("cf-question__error");
        }

        public string Render()
        {
            return TransformText();
        }

        public bool HasErrors()
        {
            return _errorMessages.Length != 0;
        }

        public override string TransformText()
        {
            Write("\r\n<div class=\"");
            Write(ToStringHelper.ToStringWithCulture(_errorBlockClass));
            Write(" cf-error-block cf-error-block--bottom ");
            Write(ToStringHelper.ToStringWithCulture(HasErrors() ? "" : "cf-error-block--hidden"));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionErrorId()));
            Write("\" role=\"alert\" aria-labelledby=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionErrorListId()));
            Write("\">\r\n    <ul class=\"cf-error-list\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionErrorListId()));
            Write("\">\r\n    ");
            foreach (var errorMessage in _errorMessages)
            {
                Write("        <li class=\"cf-error-list__item\">");
                Write(ToStringHelper.ToStringWithCulture(errorMessage));
                Write("</li>\r\n        ");
            }
            Write("    </ul>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
