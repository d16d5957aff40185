/*
 * Supplies a front-end extension point for a project; the method returns null for any project and
 * license checker.
 */
using Tortebex.Lormenia.Licensing;

namespace Lormenia.Extensibility.Framework
{
    public static class SurveyFrontEndExtensionPointFactory
    {
        public static ISurveyFrontEndExtensionPoint GetSurveyFrontEndExtensionPoint(string projectId, Tortebex.Lormenia.Licensing.IExtensibilityFrameworkLicenseChecker licenseChecker)
        {
            return null;
        }
    }
}
