/*
 * Validates new passwords and turns a PasswordValidationException into an array of resource texts.
 */
using Tortebex.Lormenia.Exceptions;
using Tortebex.Framework.Security;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IPasswordValidationService
  {
    string[] GetPasswordErrorResourceText(PasswordValidationException pve, string wi, string panelId, SecurityConstants.UserType panelist);
    void ValidateNewPassword(string oldPassword, string newPassword, string validationCode, bool bypassMinimumAgeValidation, int userId, SecurityConstants.UserType userType);
    /// <summary>
    /// This overload takes the bypass flag and user id as strings and adds response id, panel id
    /// and database type, so the argument types decide which overload is called.
    /// </summary>
    void ValidateNewPassword(string oldPassword, string newPassword, string validationCode, string bypassMinimumAgeValidation, string userId, int responseId, SecurityConstants.UserType panelist, string panelId, Lormenia.LormeniaConstants.DatabaseType dbType);
  }
}
