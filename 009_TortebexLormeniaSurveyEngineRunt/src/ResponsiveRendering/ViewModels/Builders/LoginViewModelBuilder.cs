/*
 * Builds the login view model. It supplies localized labels and fixed form field names, and it
 * sets no validation rules.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class LoginViewModelBuilder : QuestionViewModelBuilder<LoginViewModel, LoginQuestionModel>
	{
		public LoginViewModelBuilder(LoginQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader) 
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			// This is set in the constructor rather than in BuildContent, so ViewModel must
			// already exist once the base constructor returns.
			ViewModel.OnlyUserId = Model.OnlyUserId;
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.LoginInputLabel = ResourceReader.GetResource("USERID")[PageContext.LanguageId];
			ViewModel.PasswordInputLabel = ResourceReader.GetResource("PASSWORD")[PageContext.LanguageId];
			// These field names are fixed strings and do not depend on the question id, so the
			// form posts under these exact names.
			ViewModel.LoginFieldName = "__userid";
			ViewModel.PasswordFieldName = "__passwd";
		}

		/// <summary>
		/// The empty override skips the base validation step, so this builder assigns no
		/// ValidationRules.
		/// </summary>
		protected override void BuildValidation()
		{
		}
	}
}
