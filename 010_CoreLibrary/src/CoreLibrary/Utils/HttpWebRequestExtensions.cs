/*
 * Extensions that return an HttpWebResponse even for HTTP error statuses, and read the response
 * body as text or as JSON.
 */
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace CoreLibrary.Utils
{
    public static class HttpWebRequestExtensions
    {
        /// <summary>
        /// For an error status the WebException carries the response, which is returned so callers
        /// can read its status and body. Failures with no response, such as timeouts, return null.
        /// </summary>
        public static HttpWebResponse GetHttpWebResponse(this HttpWebRequest request)
        {
            try
            {
                return request.GetResponse() as HttpWebResponse;
            }
            catch (WebException e)
            {
                return e.Response as HttpWebResponse;
            }
        }

        /// <summary>
        /// Disposing the reader also closes the response stream, so the body can be read only once.
        /// </summary>
        public static String ReadAsString(this HttpWebResponse response)
        {
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Reads the whole body into a string, then deserializes it with Json.NET's default
        /// settings.
        /// </summary>
        public static T ReadAsJson<T>(this HttpWebResponse response)
        {
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                return JsonConvert.DeserializeObject<T>(sr.ReadToEnd());
            }
        }
    }
}
