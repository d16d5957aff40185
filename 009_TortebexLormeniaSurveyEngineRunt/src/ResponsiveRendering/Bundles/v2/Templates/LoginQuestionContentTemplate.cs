using System.CodeDom.Compiler;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	class LoginQuestionContentTemplate : QuestionContentTemplate<LoginViewModel>
	{
		public LoginQuestionContentTemplate(LoginViewModel question) : base(question)
		{
			QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
		}

		public override string TransformText()
		{
			Write("\r\n<div class=\"cf-login ");
			Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-login")));
			Write("\">\r\n\t<div class=\"cf-login__field  cf-login__field--user-name\">\r\n\t\t<div class=\"cf-login__field-icon\"></div>\r\n\t    <input type=\"text\" class=\"cf-login__field-input cf-text-box ");
			Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
			Write("\" placeholder=\"");
			Write(ToStringHelper.ToStringWithCulture(Question.LoginInputLabel));
			Write("\" name=\"");
			Write(ToStringHelper.ToStringWithCulture(Question.LoginFieldName));
			Write("\"/>\r\n\t</div>\r\n    ");

			if (!Question.OnlyUserId)
			{
				Write("\t<div class=\"cf-login__field cf-login__field--password\">\r\n\t\t<div class=\"cf-login__field-icon\"></div>\r\n        <input type=\"password\" class=\"cf-login__field-input cf-text-box ");
				Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
				Write("\" placeholder=\"");
				Write(ToStringHelper.ToStringWithCulture(Question.PasswordInputLabel));
				Write("\" name=\"");
				Write(ToStringHelper.ToStringWithCulture(Question.PasswordFieldName));
				Write("\"/>\r\n\t</div>\r\n    ");
			}

			Write("</div>\r\n");
			return GenerationEnvironment.ToString();
		}
	}
}
