/*
 * Reports the extensibility framework as unlicensed, with an extension limit of zero and question
 * extensions disabled for any project id.
 */
using Tortebex.Lormenia.Licensing;
using Tortebex.Lormenia.Authoring.ProjectManagement;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyExtensibilityFrameworkLicenseChecker: IExtensibilityFrameworkLicenseChecker
    {
        public bool IsExtensibilityFrameworkLicensed()
        {
            return false;
        }

        public int GetExtensionLimit()
        {
            return 0;
        }

        public bool IsQuestionExtensionEnabled(string projectId)
        {
            return false;
        }
    }
}
