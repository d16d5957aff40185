/*
 * Creates HttpClient instances backed by Android's native AndroidClientHandler, keeping the base
 * provider's auto-redirect setting.
 */
using CoreLibrary.Sychronization.Http;
using System.Net.Http;
using Xamarin.Android.Net;

namespace com.lormenia.selfcompapp
{
    public class AndroidHttpClientProvider : DefaultHttpClientProvider
    {
        public override HttpClient CreateHttpClient()
        {
            var httpClient = new HttpClient(new AndroidClientHandler
            {
                AllowAutoRedirect = AllowAutoRedirection,
            });

            return httpClient;
        }
    }
}
