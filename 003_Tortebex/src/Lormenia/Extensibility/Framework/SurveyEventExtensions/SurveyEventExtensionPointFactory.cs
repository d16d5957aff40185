/*
 * Supplies the survey-start and page-complete extension points for a project and database type.
 * Both methods return null whatever project, database type or license checker is passed, so
 * callers receive no extension point.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Licensing;

namespace Lormenia.Extensibility.Framework.SurveyEventExtensions
{
    public static class SurveyEventExtensionPointFactory
    {
        public static ISurveyStartExtensionPoint GetSurveyStartExtensionPoint(string projectId, DatabaseType databaseType, IExtensibilityFrameworkLicenseChecker licenseChecker)
        {
            return null;
        }

        public static ISurveyPageCompleteExtensionPoint GetSurveyPageCompleteExtensionPoint(string projectId, DatabaseType databaseType, IExtensibilityFrameworkLicenseChecker licenseChecker)
        {
            return null;
        }
    }
}
