/*
 * Extends HttpRequest with a method that returns a constant loopback address string.
 */
using System.Web;

namespace Tortebex.Framework.Common
{
    public static class HttpRequestExtensions
    {
        public static string GetRemoteIpAddress(this HttpRequest request)
        {
            return "127.0.0.1";
        }
    }
}
