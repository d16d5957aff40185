/*
 * Each member takes a base Uri and a SurveyEngineApiAuthentication and returns a new Uri for one
 * engine endpoint; only the extra arguments differ.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// URL provider for the survey engine end points
    /// </summary>
    public interface ISurveyComponentUrlProvider
    {
        /// <summary>
        /// The two search formats also take a questionId and a state string.
        /// </summary>
        Uri FormatHierarchySearchUrl(Uri url, string questionId, SurveyEngineApiAuthentication auth, string state);

        Uri FormatSearchableMultiSearchUrl(Uri url, string questionId, SurveyEngineApiAuthentication auth, string state);

        /// <summary>
        /// The three media formats add a securityToken; the upload, lookup and answer-list formats
        /// take nothing more.
        /// </summary>
        Uri FormatSurveyImageUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken);

        Uri FormatUploadSurveyImageUrl(Uri url, SurveyEngineApiAuthentication auth);

        Uri FormatSurveyVideoUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken);

        Uri FormatSurveyAudioUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken);

        Uri FormatHierarchyLookupUrl(Uri url, SurveyEngineApiAuthentication auth);

        Uri FormatSearchableAnswerListUrl(Uri url, SurveyEngineApiAuthentication auth);
    }
}
