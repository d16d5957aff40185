using System.Net.Http;

namespace CoreLibrary.Sychronization.Http
{
    public class DefaultHttpClientProvider : IHttpClientProvider
    {
        /// <summary>
        /// specially used by file downloading due to its NON-standard implementation
        /// </summary>
        public bool AllowAutoRedirection = false;

        /// <summary>
        /// Each call makes a new handler and client; a change to AllowAutoRedirection only affects
        /// clients created afterwards.
        /// </summary>
        public virtual HttpClient CreateHttpClient()
        {
            var httpClientHandler = new HttpClientHandler
            {
                AllowAutoRedirect = AllowAutoRedirection
            };

            return new HttpClient(httpClientHandler);
        }
    }
}
