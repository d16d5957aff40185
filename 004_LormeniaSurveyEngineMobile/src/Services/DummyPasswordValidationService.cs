/*
 * Implements IPasswordValidationService with methods that each throw NotImplementedException, so
 * no password is checked and no error text is produced.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Framework.Security;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyPasswordValidationService : IPasswordValidationService
    {
        public string[] GetPasswordErrorResourceText(PasswordValidationException pve, string wi, string panelId, SecurityConstants.UserType panelist)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Both ValidateNewPassword overloads throw NotImplementedException rather than
        /// PasswordValidationException, so code that catches only PasswordValidationException will
        /// not catch this.
        /// </summary>
        public void ValidateNewPassword(string oldPassword, string newPassword, string validationCode, bool bypassMinimumAgeValidation, int userId, SecurityConstants.UserType userType)
        {
            throw new System.NotImplementedException();
        }

        public void ValidateNewPassword(string oldPassword, string newPassword, string validationCode, string bypassMinimumAgeValidation, string userId, int responseId, SecurityConstants.UserType panelist, string panelId, DatabaseType dbType)
        {
            throw new System.NotImplementedException();
        }
    }
}
