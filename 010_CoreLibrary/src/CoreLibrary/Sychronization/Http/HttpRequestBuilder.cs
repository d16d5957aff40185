/*
 * Collects the settings of one HTTP call through a fluent chain and turns them into an
 * IHttpRequest. Start creates a builder with an empty HttpRequestInfo, and the chained setters
 * fill it in. Build then picks a plain or download request from the registered
 * IHttpRequestProvider and passes the info to it through Init.
 */
using System.Net.Http;
using CoreLibrary.App;

namespace CoreLibrary.Sychronization.Http
{
    public class HttpRequestInfo
    {
        public HttpMethod Method { get; set; }
        public string ServerUrl { get; set; }
        public string RestContext { get; set; }
        public string JsonContent { get; set; }
        public string BinaryContent { get; set; }
        public string AuthenticationHeader { get; set; }
    }

    public class HttpRequestBuilder
    {
        private HttpRequestInfo _info;
        /// <summary>
        /// Set by FileDownload; makes Build ask the provider for a file-download request instead of
        /// a plain one.
        /// </summary>
        private bool _fileDownload;

        public static HttpRequestBuilder Start()
        {
            return new HttpRequestBuilder();
        }

        /// <summary>
        /// Private so that every chain begins with Start.
        /// </summary>
        private HttpRequestBuilder()
        {
            _info = new HttpRequestInfo();
        }
        
        public HttpRequestBuilder Get()
        {
            _info.Method = HttpMethod.Get;
            return this;
        }

        public HttpRequestBuilder Post()
        {
            _info.Method = HttpMethod.Post;
            return this;
        }

        public HttpRequestBuilder ServerUrl(string server)
        {
            _info.ServerUrl = server;
            return this;
        }

        public HttpRequestBuilder RestContext(string rest)
        {
            _info.RestContext = rest;
            return this;
        }

        public HttpRequestBuilder JsonContent(string content)
        {
            _info.JsonContent = content;
            return this;
        }

        public HttpRequestBuilder AuthenticationHeader(string ticket)
        {
            _info.AuthenticationHeader = ticket; 
            return this;
        }

        public HttpRequestBuilder FileDownload()
        {
            _fileDownload = true;
            return this;
        }
        
        /// <summary>
        /// The provider is looked up at build time, so a service registered later is still used.
        /// Fields that were never set reach Init as null, and DefaultHttpRequest.Init then adds no
        /// body or token header.
        /// </summary>
        public IHttpRequest Build()
        {
            var provider = SelfCompMobile.Instance.GetService<IHttpRequestProvider>();
            var request = _fileDownload ? provider.CreateFileDownloadRequest() : provider.CreateRequest();
            request.Init(_info);
            return request;
        }
    }
}
