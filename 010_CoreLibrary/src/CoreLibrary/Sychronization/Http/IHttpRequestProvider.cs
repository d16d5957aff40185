/*
 * Creates plain requests and file download requests.
 */
namespace CoreLibrary.Sychronization.Http
{
    public interface IHttpRequestProvider
    {
        IHttpRequest CreateRequest();
        IHttpRequest CreateFileDownloadRequest();
    }
}
