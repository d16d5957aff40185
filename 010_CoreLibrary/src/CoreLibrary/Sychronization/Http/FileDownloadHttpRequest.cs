/*
 * Sends the request with ResponseHeadersRead, so the call returns once the headers arrive and the
 * body is read afterwards; .Result blocks until then.
 */
using System.Net.Http;

namespace CoreLibrary.Sychronization.Http
{
    public class FileDownloadHttpRequest : DefaultHttpRequest
    {
        public override IHttpResponse GetHttpResponse()
        {
            return new DefaultHttpResponse(_httpClient.SendAsync(_request, HttpCompletionOption.ResponseHeadersRead).Result);
        }
    }
}
