/*
 * Builds authenticated absolute URLs for survey images and thumbnails. The path comes from
 * SurveyMediaUrlProvider and is resolved against baseUri. The respondent values r, s and sid are
 * packed into a SurveyEngineApiAuthentication, and the ISurveyComponentUrlProvider found through
 * Locator formats the final URL with a fresh security token.
 */
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class SurveyImageUrlProvider : ISurveyImageUrlProvider
    {
        private string GetImageUrl(string projectId, string imageId)
        {
            return SurveyMediaUrlProvider.GetImageUrl(projectId, imageId);
        }

        private string GetImageThumbUrl(string projectId, string imageId)
        {
            return SurveyMediaUrlProvider.GetImageThumbUrl(projectId, imageId);
        }

        public string GetSecureImageUrl(string projectId, string imageId, string r, string s, string sid, Uri baseUri)
        {
            var imageUrl = GetImageUrl(projectId, imageId);
            return GetSecureUrl(imageUrl, r, s, sid, baseUri).ToString();
        }

        public string GetSecureImageThumbUrl(string projectId, string imageId, string r, string s, string sid, Uri baseUri)
        {
            var imageUrl = GetImageThumbUrl(projectId, imageId);
            return GetSecureUrl(imageUrl, r, s, sid, baseUri).ToString();
        }

        private string GetSecurityToken()
        {
            return SurveyMediaUrlProvider.GetSecurityToken();
        }

        private Uri GetSecureUrl(string imageUrl, string r, string s, string sid, Uri baseUri)
        {
            // With a null baseUri, imageUrl must already be absolute, because the single-argument
            // Uri constructor throws UriFormatException on a relative string.
            var pageUrl = baseUri != null ? new Uri(baseUri, imageUrl) : new Uri(imageUrl);
            var apiAuth = new SurveyEngineApiAuthentication()
            {
                RespondentId = r,
                RespondentSid = s,
                Sid = sid,
            };

            var securityToken = GetSecurityToken();
            // The component URL provider is looked up on every call under an empty service name.
            var surveyComponentUrlProvider = Locator.GetService<ISurveyComponentUrlProvider>("");
            return surveyComponentUrlProvider.FormatSurveyImageUrl(pageUrl, apiAuth, securityToken);
        }
    }
}
