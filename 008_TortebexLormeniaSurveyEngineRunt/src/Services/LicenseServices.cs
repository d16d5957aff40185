/*
 * Resolves the password validation service through the service locator whenever CheckLicense is
 * called.
 */
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Services
{
    public static class LicenseServices
    {
        public static void CheckLicense()
        {
            var checker = Locator.GetService<IPasswordValidationService>();
        }
    }
}
