/*
 * Base for HTTP request wrappers: subclasses supply Init, GetHttpResponse and Dispose, and
 * ProcessResponse turns the response into either a typed callback or an exception. The response is
 * disposed when ProcessResponse returns or throws. A 200, or a 303 when SeeOtherAsOk is set,
 * counts as success: the body is read as a stream, a string or JSON depending on T, and the
 * success message is logged. A 204 or 304 returns quietly only when its message is set; every
 * other status throws SelfCompMobileHttpException.
 */
using System;
using System.IO;
using System.Net;
using CoreLibrary.App;
using CoreLibrary.App.Logging;

namespace CoreLibrary.Sychronization.Http
{
    public abstract class BaseHttpRequest : IHttpRequest
    {
        public abstract void Init(HttpRequestInfo info);
        public abstract IHttpResponse GetHttpResponse();
        public abstract void Dispose();

        public void ProcessResponse<T>(HttpResponseOptions options, Action<IHttpResponse, T> onResponseOk, Action<HttpStatusCode> onResponseStatus = null) where T : class
        {
            using (IHttpResponse response = GetHttpResponse())
            {
                // The status callback runs before any status check, so it sees every code,
                // including those that later throw.
                if (onResponseStatus != null)
                {
                    onResponseStatus(response.StatusCode);
                }

                if (response.StatusCode == HttpStatusCode.OK
                    || (options.SeeOtherAsOk && response.StatusCode == HttpStatusCode.SeeOther))
                {
                    if (onResponseOk != null)
                    {
                        // T decides how the body is read: a Stream-compatible type gets
                        // ReadAsBinary, string gets ReadAsString, and any other type is
                        // deserialized from JSON.
                        if (typeof (Stream).IsAssignableFrom(typeof (T)))
                        {
                            onResponseOk(response, response.ReadAsBinary() as T);
                        }
                        else if (typeof (string).IsAssignableFrom(typeof (T)))
                        {
                            onResponseOk(response, response.ReadAsString() as T);
                        }
                        else
                        {
                            onResponseOk(response, response.ReadAsJson<T>());
                        }
                    }

                    // This is logged after the callback, so if onResponseOk throws, no success
                    // message is logged.
                    if (!string.IsNullOrEmpty(options.SuccessMessage))
                    {
                        EventLogger.SyncInfo(options.SuccessMessage, options.InfoDictionary);
                    }
                }
                else
                {
                    // A 204 with no NoContentMessage is not returned here; it falls through and
                    // throws like any other error. The same holds for 304 below.
                    if (!string.IsNullOrEmpty(options.NoContentMessage)
                        && response.StatusCode == HttpStatusCode.NoContent)
                    {
                        EventLogger.SyncInfo(options.NoContentMessage, options.InfoDictionary);
                        return;
                    }

                    if (!string.IsNullOrEmpty(options.NotModifiedMessage)
                        && response.StatusCode == HttpStatusCode.NotModified)
                    {
                        EventLogger.SyncInfo(options.NotModifiedMessage, options.InfoDictionary);
                        return;
                    }

                    string errorMessage = "";
                    // Unauthorized and timeout use their own message or a fixed fallback. Other
                    // codes append the body text to ErrorMessage: "Failed to download survey info"
                    // with body "x" gives "Failed to download survey info (x)".
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.Unauthorized:
                            errorMessage = String.IsNullOrEmpty(options.UnauthorizedMessage)
                                ? "Unauthorized"
                                : options.UnauthorizedMessage;
                            break;
                        case HttpStatusCode.RequestTimeout:
                            errorMessage = String.IsNullOrEmpty(options.TimeoutMessage)
                                ? "Request Timeout"
                                : options.TimeoutMessage;
                            break;
                        default:
                            errorMessage = $"{options.ErrorMessage} ({response.ReadAsString()})";
                            break;
                    }

                    throw new SelfCompMobileHttpException(errorMessage, response.StatusCode);
                }
            }
        }
    }
}
