/*
 * Shared helpers for sync tasks. They map a failure exception to an HTTP status code, look up
 * stored self-complete tokens and server hosts, and format an info dictionary for logs. Each
 * lookup throws SelfCompMobileSyncException instead of returning null, so a task that calls them
 * stops at the first missing record.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CoreLibrary.App;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;

namespace CoreLibrary.Sychronization.Task
{
    public static class SyncTaskUtils
    {
        public static HttpStatusCode GetResponseCode(Exception failedException)
        {
            return GetResponseCode(out _, failedException);
        }

        /// <summary>
        /// isHttpError stays true only for the three mapped cases below. A null exception, or any
        /// other exception type, yields InternalServerError with isHttpError false.
        /// </summary>
        public static HttpStatusCode GetResponseCode(out bool isHttpError, Exception failedException)
        {
            isHttpError = true;

            if (failedException == null)
            {
                isHttpError = false;
                return HttpStatusCode.InternalServerError;
            }
            
            // A SelfCompMobileHttpException already carries the server's status, which is returned
            // unchanged.
            if (failedException is SelfCompMobileHttpException)
            {
                return ((SelfCompMobileHttpException)failedException).ResponseCode;
            }

            var iex = failedException.InnerException;
            // Three network failures count as timeouts and give RequestTimeout: a WebException
            // itself, an inner HttpRequestException that wraps a WebException, or an inner
            // TaskCanceledException.
            if (failedException is WebException || ((iex is HttpRequestException) && (iex.InnerException is WebException)) ||
                (iex is TaskCanceledException))
            {
                return HttpStatusCode.RequestTimeout;
            }

            // A malformed server address is reported as NotFound.
            if (failedException is UriFormatException)
            {
                return HttpStatusCode.NotFound;
            }

            isHttpError = false;
            return HttpStatusCode.InternalServerError;
        }

        public static string GetSelfCompleteToken(int serverInfoId)
        {
            // Ids of zero or less are rejected before any token lookup.
            if (serverInfoId <= 0)
            {
                throw new SelfCompMobileSyncException("Unable to get self complete token. Invalid serverInfoId");
            }
            
            var dt = new DeepLinkTokenDataManager().GetDeepLinkToken(serverInfoId);

            if (dt == null || string.IsNullOrEmpty(dt.Token))
            {
                throw new SelfCompMobileSyncException("Unable to get self complete token for requested ServerInfoId");
            }

            return dt.Token;
        }

        /// <summary>
        /// Works like GetSelfCompleteToken but is keyed by both server and project, and also
        /// rejects a null or empty projectId.
        /// </summary>
        public static string GetProjectSelfCompleteToken(int serverInfoId, string projectId)
        {
            if (serverInfoId <= 0 || string.IsNullOrEmpty(projectId))
            {
                throw new SelfCompMobileSyncException("Unable to get self complete token. Invalid ServerInfoId or ProjectId");
            }
            
            var dt = new DeepLinkTokenDataManager().GetDeepLinkToken(serverInfoId, projectId);

            if (dt == null || string.IsNullOrEmpty(dt.Token))
            {
                throw new SelfCompMobileSyncException("Unable to get self complete token for requested ServerInfoId and ProjectId");
            }

            return dt.Token;
        }

        public static string GetServerHost(int serverInfoId)
        {
            var serverInfo = new ServerInfoDataManager().GetServerInfo(serverInfoId);

            if (serverInfo == null)
            {
                throw new SelfCompMobileSyncException("Invalid serverInfoId. Server name cannot be found.");
            }

            return serverInfo.ServerHost;
        }

        /// <summary>
        /// Produces one "Key = Value" line per entry, joined with newlines. For example, the two
        /// keys SelfCompleteToken and ServerHost give two lines. A null or empty dictionary gives
        /// an empty string.
        /// </summary>
        public static string CreateInfoString(Dictionary<string, object> infoDictionary)
        {
            if (infoDictionary == null || infoDictionary.Count == 0)
            {
                return "";
            }

            var sb = new StringBuilder();
            var firstLoop = true;
            foreach (var item in infoDictionary)
            {
                if (!firstLoop)
                {
                    sb.Append("\n");
                }
                else
                {
                    firstLoop = false;
                }

                sb.Append(item.Key);
                sb.Append(" = ");
                sb.Append(item.Value.ToString());
            }

            return sb.ToString();
        }
    }
}
