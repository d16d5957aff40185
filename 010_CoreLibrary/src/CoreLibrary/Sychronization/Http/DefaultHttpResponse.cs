/*
 * Wraps an HttpResponseMessage and exposes its status, headers and body as text, JSON or a stream,
 * blocking on each asynchronous read.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;

namespace CoreLibrary.Sychronization.Http
{
    public class DefaultHttpResponse : IHttpResponse, IDisposable
    {
        private HttpResponseMessage _response;

        public DefaultHttpResponse(HttpResponseMessage response)
        {
            _response = response;
        }
        
        public HttpStatusCode StatusCode => _response.StatusCode;

        public void Dispose()
        {
            _response?.Dispose();
        }

        public string ReadAsString()
        {
            // Blocks on .Result until the whole body has been read as a string.
            return _response.Content.ReadAsStringAsync().Result;
        }

        public T ReadAsJson<T>() where T : class
        {
            // Deserializes the text from ReadAsString with Json.NET default settings.
            return JsonConvert.DeserializeObject<T>(ReadAsString());
        }

        public Stream ReadAsBinary()
        {
            var stream = _response.Content.ReadAsStreamAsync().Result;

            // Only streams that support timeouts may have ReadTimeout set; assigning it on other
            // streams throws.
            if (stream.CanTimeout)
            {
                stream.ReadTimeout = 100000; // 100 seconds 
            }
            

            return _response.Content.ReadAsStreamAsync().Result;
        }

        public string GetHeader(string key)
        {
            // Looks only in the response headers, not the content headers, and returns the first
            // value, or null when the header is absent.
            return _response.Headers.TryGetValues(key, out var value) ? value.First() : null;
        }
    }
}
