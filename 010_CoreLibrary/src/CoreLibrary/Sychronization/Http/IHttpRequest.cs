/*
 * Disposable HTTP request, set up by Init with request info. It yields a raw response, or passes
 * the response to a typed callback plus an optional status callback.
 */
using System;
using System.Net;

namespace CoreLibrary.Sychronization.Http
{
    public interface IHttpRequest : IDisposable
    {
        void Init(HttpRequestInfo info);

        IHttpResponse GetHttpResponse();

        void ProcessResponse<T>(HttpResponseOptions options, Action<IHttpResponse, T> onResponse, Action<HttpStatusCode> onResponseStatus = null) where T : class;
    }
}
