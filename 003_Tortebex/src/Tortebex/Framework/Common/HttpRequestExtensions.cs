using System.Web;

namespace Tortebex.Framework.Common
{
    public static class HttpRequestExtensions
    {
        public static string GetRemoteIpAddress(this HttpRequest request)
        {
            string ipAddress = "127.0.0.1";

            return ipAddress;
        }
    }
}
