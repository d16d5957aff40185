/*
 * Login question: labels and form field names for the login and password inputs, and an OnlyUserId
 * flag.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class LoginViewModel : QuestionViewModel
	{
		public bool OnlyUserId { get; set; }
		public string LoginInputLabel { get; set; }
		public string LoginFieldName { get; set; }
		public string PasswordInputLabel { get; set; }
		public string PasswordFieldName { get; set; }
	}
}
