/*
 * Wraps one outgoing HTTP call. Init builds an HttpClient from the registered IHttpClientProvider
 * and a request message from an HttpRequestInfo, GetHttpResponse sends it, and Dispose releases
 * both. Init must run first, since both fields stay null until then.
 */
using System;
using System.Net.Http;
using System.Text;
using CoreLibrary.App;

namespace CoreLibrary.Sychronization.Http
{
    public class DefaultHttpRequest : BaseHttpRequest
    {
        protected HttpClient _httpClient;
        protected HttpRequestMessage _request;

        public DefaultHttpRequest()
        {
        }

        public override void Dispose()
        {
            _request?.Dispose();
            _httpClient?.Dispose();
        }

        public override void Init(HttpRequestInfo info)
        {
            _httpClient = SelfCompMobile.Instance.GetService<IHttpClientProvider>().CreateHttpClient();
            _request = new HttpRequestMessage(info.Method, new Uri($"{info.ServerUrl}/{info.RestContext}"));
            if (info.JsonContent != null)
            {
                _request.Content = new StringContent(info.JsonContent, Encoding.UTF8, "application/json");
            }
            if (info.AuthenticationHeader != null)
            {
                // Sent under a custom header name; Init skips it only when the value is null, so
                // an empty string still adds the header.
                _request.Headers.Add("X-Lormenia-Selfcompletiontoken", info.AuthenticationHeader);
            }
        }

        public override IHttpResponse GetHttpResponse()
        {
            // Blocks the calling thread on .Result until the server answers; a failed send
            // surfaces as an AggregateException.
            return new DefaultHttpResponse(_httpClient.SendAsync(_request).Result);
        }
    }
}
