/*
 * Front-end survey hooks for user-agent redirection, an OAuth security check and recording an
 * extension error for a respondent.
 */
namespace Lormenia.Extensibility.Framework
{
    public interface ISurveyFrontEndExtensionPoint
    {
        string RedirectIfMatchingUserAgent(string requestUserAgent, string queryString, bool useSsl);

        void CheckOAuthSecurity();

        int? AddOrUpdateExtensionMonitorEntry(int? respondentId, string errorMessage);
    }
}
