/*
 * Builds the request for each server endpoint the sync code calls. Every method gets its path from
 * HttpRestContextFactory. It then uses Request to start a builder with the token header and a
 * server URL that has an HTTP scheme, and picks GET or POST. Uploads send their payload serialized
 * to JSON with Json.NET. Only DownloadFileData asks for a file-download request; the rest get the
 * provider's plain request. Each returned request is already initialized and ready for
 * GetHttpResponse.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.Utils;
using Newtonsoft.Json;

namespace CoreLibrary.Sychronization.Http
{
    public static class HttpRequestFactory
    {
        /// <summary>
        /// Shared start of every chain: the token goes into the authentication header, and the
        /// server name is normalized by AppendHttp before it becomes the base URL.
        /// </summary>
        private static HttpRequestBuilder Request(string selfCompleteToken, string serverName)
        {
            return HttpRequestBuilder.Start().AuthenticationHeader(selfCompleteToken).ServerUrl(AppendHttp(serverName));
        }
        /// <summary>
        /// POSTs with no body and passes an empty token rather than null, so
        /// DefaultHttpRequest.Init still adds the token header, with an empty value.
        /// </summary>
        public static IHttpRequest GetDeepLinkToken(string serverName, string projectId)
        {
            var rest = HttpRestContextFactory.GetDeeplinkToken(
                projectId);

            return Request(string.Empty, serverName).Post().RestContext(rest).Build();
        }

        public static IHttpRequest GetSurveyInfo(string selfCompleteToken, string serverName)
        {
            var rest = HttpRestContextFactory.GetSurveyInfo();
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).Build();
        }

        /// <summary>
        /// Sends the interview data for one respondent as the JSON body; the project and respondent
        /// ids go into the path.
        /// </summary>
        public static IHttpRequest SaveRespondents(string selfCompleteToken, string serverName, string projectId, int respondentId, MobileUpdateInterviewData interviewData)
        {
            var rest = HttpRestContextFactory.SaveRespondents(
                projectId,
                respondentId);
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(interviewData)).Build();        
        }

        /// <summary>
        /// The resource file is chosen only by the path built from the file stamp; no body is sent.
        /// </summary>
        public static IHttpRequest DownloadResourceFile(string selfCompleteToken, string serverName, MobileFileStamp syncFileStamp)
        {
            var rest = HttpRestContextFactory.DownloadResourceFile(syncFileStamp);
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).Build();
        }

        public static IHttpRequest GetSurveyPackage(string selfCompleteToken, string serverName, string projectId, int version)
        {
            var rest = HttpRestContextFactory.GetSurveyPackage(
                projectId,
                version);
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).Build();
        }

        /// <summary>
        /// Fetches one chunk of a file: offset and bufferSize go into the path to select the chunk.
        /// FileDownload makes the provider return a file-download request instead of the plain one.
        /// </summary>
        public static IHttpRequest DownloadFileData(string selfCompleteToken, string serverName, Guid guid, long offset, long bufferSize)
        {
            var rest = HttpRestContextFactory.DownloadFileData(
                guid,
                offset,
                bufferSize);
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).FileDownload().Build();
        }

        public static IHttpRequest CheckFileContent(string selfCompleteToken, string serverName, Guid guid, string hashValue)
        {
            // Passes the file id and hash value only in the path, as a GET with no body.
            var rest = HttpRestContextFactory.CheckFileContent(
                guid,
                hashValue);
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).Build();
        }

        /// <summary>
        /// Unlike the other project calls, this one POSTs a JSON list of file sync payloads; an
        /// empty list is serialized as [].
        /// </summary>
        public static IHttpRequest GetContentFiles(string selfCompleteToken, string serverName, string projectId, List<MobileFileSyncPayload> mobileFileSyncPayloads)
        {
            var rest = HttpRestContextFactory.GetContentFiles(projectId);
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(mobileFileSyncPayloads)).Build();
        }

        public static IHttpRequest GetRespondent(string selfCompleteToken, string serverName, string projectId, int respondentId)
        {
            var rest = HttpRestContextFactory.GetRespondent(projectId, respondentId);
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).Build();
        }

        public static IHttpRequest GetSettings(string selfCompleteToken, string serverName)
        {
            // The settings and media upload settings calls take only the token and server; their
            // paths carry no ids.
            var rest = HttpRestContextFactory.GetSettings();
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).Build();
        }

        public static IHttpRequest GetMediaUploadSettings(string selfCompleteToken, string serverName)
        {
            var rest = HttpRestContextFactory.GetMediaUploadSettings();
            return Request(selfCompleteToken, serverName).Get().RestContext(rest).Build();
        }

        public static IHttpRequest UploadBugReport(string selfCompleteToken, string serverName, MobileBugReport mobileBugReport)
        {
            // The upload methods from here on share one shape: POST to a fixed path with the
            // payload object serialized as the JSON body.
            var rest = HttpRestContextFactory.UploadBugReport();
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(mobileBugReport)).Build();
        }

        public static IHttpRequest UploadImage(string selfCompleteToken, string serverName, MobileImageUpload mobileImageUpload)
        {
            var rest = HttpRestContextFactory.UploadImage();
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(mobileImageUpload)).Build();
        }

        public static IHttpRequest UploadAudio(string selfCompleteToken, string serverName, MobileAudioUpload mobileAudioUpload)
        {
            var rest = HttpRestContextFactory.UploadAudio();
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(mobileAudioUpload)).Build();
        }

        public static IHttpRequest UploadVideo(string selfCompleteToken, string serverName, MobileVideoUpload mobileVideoUpload)
        {
            var rest = HttpRestContextFactory.UploadVideo();
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(mobileVideoUpload)).Build();
        }

        public static IHttpRequest UploadEventLogs(string selfCompleteToken, string serverName, MobileEventLogs mobileEventLogs)
        {
            var rest = HttpRestContextFactory.UploadEventLogs();
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(mobileEventLogs)).Build();
        }
        
        public static IHttpRequest UploadEmails(string selfCompleteToken, string serverName, IList<MobileEmail> emails)
        {
            // Both email uploads serialize the whole list into one request body, so a null list is
            // sent as the JSON literal null.
            var rest = HttpRestContextFactory.UploadEmails();
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(emails)).Build();
        }

        public static IHttpRequest UploadPdfEmails(string selfCompleteToken, string serverName, IList<MobilePdfEmail> pdfEmails)
        {
            var rest = HttpRestContextFactory.UploadPdfEmails();
            return Request(selfCompleteToken, serverName).Post().RestContext(rest).JsonContent(JsonConvert.SerializeObject(pdfEmails)).Build();
        }

        /// <summary>
        /// Keeps a URL whose scheme MobileUtils accepts as valid HTTP, and otherwise returns what
        /// MobileUtils.GetValidHttpUrlScheme derives from it.
        /// </summary>
        private static string AppendHttp(string url)
        {
            if (MobileUtils.CheckValidHttpUrlScheme(url))
            {
                return url;
            }

            return MobileUtils.GetValidHttpUrlScheme(url);
        }
    }
}
