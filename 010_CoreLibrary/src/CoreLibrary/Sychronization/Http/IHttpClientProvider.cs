/*
 * Creates HttpClient instances for the synchronization layer.
 */
using System.Net.Http;

namespace CoreLibrary.Sychronization.Http
{
    public interface IHttpClientProvider
    {
        HttpClient CreateHttpClient();
    }
}
