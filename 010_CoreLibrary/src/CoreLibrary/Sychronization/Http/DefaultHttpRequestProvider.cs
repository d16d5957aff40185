/*
 * Supplies HttpRequestBuilder.Build with either a plain request or a file-download request, chosen
 * by the builder's download flag.
 */
namespace CoreLibrary.Sychronization.Http
{
    public class DefaultHttpRequestProvider : IHttpRequestProvider
    {
        public IHttpRequest CreateRequest()
        {
            return new DefaultHttpRequest();
        }

        public IHttpRequest CreateFileDownloadRequest()
        {
            return new FileDownloadHttpRequest();
        }
    }
}
