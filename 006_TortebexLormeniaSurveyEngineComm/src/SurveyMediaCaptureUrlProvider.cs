/*
 * Builds authenticated absolute URLs for audio and video capture. Each method resolves the media
 * path against baseUri and packs r, s and sid into a SurveyEngineApiAuthentication. It then has
 * the ISurveyComponentUrlProvider from Locator format the URL with a security token; the two
 * methods differ only in the path source and the format call.
 */
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class SurveyMediaCaptureUrlProvider : ISurveyMediaCaptureUrlProvider
    {
        public string GetAudioCaptureUrl(string projectId, string mediaId, string r, string s, string sid, Uri baseUri)
        {
            var url = SurveyMediaUrlProvider.GetAudioUrl(projectId, mediaId);

            // A null baseUri requires url to be absolute; otherwise the Uri constructor throws
            // UriFormatException.
            var pageUrl = baseUri != null ? new Uri(baseUri, url) : new Uri(url);

            var apiAuth = new SurveyEngineApiAuthentication()
            {
                RespondentId = r,
                RespondentSid = s,
                Sid = sid,
            };

            var securityToken = SurveyMediaUrlProvider.GetSecurityToken();

            var surveyComponentUrlProvider = Locator.GetService<ISurveyComponentUrlProvider>("");
            return surveyComponentUrlProvider.FormatSurveyAudioUrl(pageUrl, apiAuth, securityToken).ToString();
        }

        public string GetVideoCaptureUrl(string projectId, string mediaId, string r, string s, string sid, Uri baseUri)
        {
            var url = SurveyMediaUrlProvider.GetVideoUrl(projectId, mediaId);

            // Same rule as for audio: without baseUri, the video path must itself be an absolute
            // URI.
            var pageUrl = baseUri != null ? new Uri(baseUri, url) : new Uri(url);

            var apiAuth = new SurveyEngineApiAuthentication()
            {
                RespondentId = r,
                RespondentSid = s,
                Sid = sid,
            };

            var securityToken = SurveyMediaUrlProvider.GetSecurityToken();

            var surveyComponentUrlProvider = Locator.GetService<ISurveyComponentUrlProvider>("");
            return surveyComponentUrlProvider.FormatSurveyVideoUrl(pageUrl, apiAuth, securityToken).ToString();
        }
    }
}
