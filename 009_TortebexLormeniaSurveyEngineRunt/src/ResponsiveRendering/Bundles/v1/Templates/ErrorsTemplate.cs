using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates {
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "ErrorsTemplate.cs"
[GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class ErrorsTemplate : TemplateBase, IHtmlTemplate {

        private readonly string _questionId;
        private readonly string[] _errorMessages;
        private readonly string _errorBlockClass;

		private string QuestionErrorId() {
			return _questionId + "_error";
		}
        
        private string QuestionErrorListId() {
            return _questionId + "_error_list";
        }

        public ErrorsTemplate(string questionId, string[] errorMessages) {
            _questionId = questionId;
            _errorMessages = errorMessages;
            _errorBlockClass = BuildCssClass("cf-question__error");
        }

        public string Render() {
            return TransformText();
        }

        public bool HasErrors() {
            return _errorMessages.Length > 0;
        }

        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText() {
            this.Write(@"
<div class=""");
            this.Write(this.ToStringHelper.ToStringWithCulture(_errorBlockClass));
            this.Write(@" cf-error-block cf-error-block--bottom ");
            this.Write(this.ToStringHelper.ToStringWithCulture(HasErrors() ? "" : "cf-error-block--hidden"));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionErrorId()));
            this.Write("\" role=\"alert\" aria-labelledby=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionErrorListId()));
            this.Write("\">\r\n    <ul class=\"cf-error-list\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(QuestionErrorListId()));
            this.Write("\">\r\n    ");
            foreach (var error in _errorMessages) {
            this.Write("        <li class=\"cf-error-list__item\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(error));
            this.Write("</li>\r\n        ");
            }
            this.Write("    </ul>\r\n</div>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
