/*
 * Builds relative REST paths for the self-completion API, each beginning with
 * api/selfcompletion/v1. Each public method names a controller path and, where needed, a project
 * and query parameters. The private helpers place the project after the controller and append a
 * URL-encoded query string. The returned strings hold no host part.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using Lormenia.Capi.Mobile.Common.Payloads;
using CoreLibrary.Utils;

namespace CoreLibrary.Sychronization.Http
{
    public static class HttpRestContextFactory
    {
        private const string ApiVersion = "v1";

        private static string SelfCompRestApiName = "api/selfcompletion/v1";

        /// <summary>
        /// The project goes after the controller: controller "token" with project "P1" gives
        /// "api/selfcompletion/v1/token/P1".
        /// </summary>
        private static string CreateSelfCompRestContext(string project, string controller, IDictionary<string, object> queryStrings = null)
        {
            return CreateRestContext(SelfCompRestApiName, string.Format("{0}/{1}", controller, project), queryStrings);
        }

        private static string CreateSelfCompRestContext(string controller, IDictionary<string, object> queryStrings = null)
        {
            return CreateRestContext(SelfCompRestApiName, controller, queryStrings);
        }

        private static string CreateRestContext(string restApiName, string controller, IDictionary<string, object> queryStrings = null)
        {
            //http://<mcmserverurl:port>/api/<project-name>/<version>/<controller-name>

            var rest = new StringBuilder();

            rest.Append(restApiName).Append("/").Append(controller);

            // A null or empty dictionary adds no "?". Keys are written as given and only values
            // are URL-encoded, via ToString, so a null value throws. Pairs follow the dictionary's
            // enumeration order.
            if (queryStrings != null && queryStrings.Count > 0)
            {
                rest.Append("?");

                // isFirst puts "&" between pairs but not before the first one. For example,
                // SaveRespondents("P1", 7) gives
                // "api/selfcompletion/v1/respondentdata/P1?respondentId=7".
                var isFirst = true;
                foreach (var item in queryStrings)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        rest.Append("&");
                    }

                    rest.Append(item.Key).Append("=").Append(HttpUtility.UrlEncode(item.Value.ToString()));
                }
            }

            return rest.ToString();
        }

        public static string GetSurveyInfo()
        {
            return CreateSelfCompRestContext("surveyinfo");
        }

        public static string SaveRespondents(string projectId, int respondentId)
        {
            // Builds the same path as GetRespondent.
            return CreateSelfCompRestContext(projectId, "respondentdata", new Dictionary<string, object>()
            {
                {"respondentId", respondentId}
            });
        }

        public static string DownloadResourceFile(MobileFileStamp syncFileStamp)
        {
            // The modification time is formatted by MobileUtils.DateTimeToString, and the bool
            // FileExists is written as "True" or "False".
            return CreateSelfCompRestContext("resource", new Dictionary<string, object>()
            {
                { "name", syncFileStamp.Name },
                { "modificationtime", MobileUtils.DateTimeToString(syncFileStamp.ModificationTime) },
                { "fileexists", syncFileStamp.FileExists }
            });
        }

        public static string GetSurveyPackage(string projectId, int version)
        {
            return CreateSelfCompRestContext(projectId, "surveypackage", new Dictionary<string, object>
            {
                {"surveyPackageVersion", version}
            });
        }

        public static string DownloadFileData(System.Guid guid, long offset, long bufferSize)
        {
            // The GUID goes into the controller path, not the query. With offset 0 and bufferSize
            // 4096 the result is
            // api/selfcompletion/v1/filedownload/filedata/<guid>?offset=0&bufferSize=4096.
            return CreateSelfCompRestContext("filedownload/filedata/" + guid.ToString(), new Dictionary<string, object>()
            {
                {"offset", offset},
                {"bufferSize", bufferSize}
            });
        }

        public static string CheckFileContent(System.Guid guid, string hashValue)
        {
            // hashValue is URL-encoded, so characters such as "+" or "/" in it are escaped.
            return CreateSelfCompRestContext("filedownload/filecontentcheck/" + guid.ToString(), new Dictionary<string, object>()
            {
                {"clienthashvalue", hashValue}
            });
        }

        public static string GetContentFiles(string projectId)
        {
            return CreateSelfCompRestContext(projectId, "contentfiles");
        }

        public static string GetRespondent(string projectId, int respondentId)
        {
            return CreateSelfCompRestContext(projectId, "respondentdata", new Dictionary<string, object>()
            {
                { "respondentId", respondentId },
            });
        }

        public static string GetSettings()
        {
            return CreateSelfCompRestContext("settings");
        }

        public static string GetMediaUploadSettings()
        {
            return CreateSelfCompRestContext("mediaupload/settings");
        }

        public static string UploadBugReport()
        {
            return CreateSelfCompRestContext("bugreport");
        }

        public static string UploadImage()
        {
            return CreateSelfCompRestContext("mediaupload/image");
        }

        public static string UploadAudio()
        {
            return CreateSelfCompRestContext("mediaupload/audio");
        }

        public static string UploadVideo()
        {
            return CreateSelfCompRestContext("mediaupload/video");
        }

        public static string UploadEventLogs()
        {
            return CreateSelfCompRestContext("eventlog");
        }

        public static string UploadEmails()
        {
            return CreateSelfCompRestContext("email/normal");
        }

        public static string UploadPdfEmails()
        {
            return CreateSelfCompRestContext("email/pdf");
        }

        public static string GetDeeplinkToken(string projectId)
        {
            // Gives api/selfcompletion/v1/token/<projectId>, with no query string.
            return CreateSelfCompRestContext(projectId, "token");
        }
    }
}
