/*
 * Disposable HTTP response that exposes the status code and headers, and the body as a string, a
 * JSON object or a stream.
 */
using System;
using System.IO;
using System.Net;

namespace CoreLibrary.Sychronization.Http
{
    public interface IHttpResponse : IDisposable
    {
        HttpStatusCode StatusCode { get; }

        string ReadAsString();
        T ReadAsJson<T>() where T : class;
        Stream ReadAsBinary();

        string GetHeader(string key);
    }
}
