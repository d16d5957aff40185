/*
 * Exposes static HTML and URL encoding helpers that each forward unchanged to one IHttpUtility
 * instance, so their behaviour, including the handling of null input, is whatever that
 * implementation provides.
 */
using System.Collections.Specialized;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public static class HttpUtil
    {
        /// <summary>
        /// Resolved once from Locator with an empty name during type initialisation, so the
        /// registration must exist before HttpUtil is first used; nothing in this class reassigns
        /// it.
        /// </summary>
        private static IHttpUtility _innerUtility = Locator.GetService<IHttpUtility>(string.Empty);

        public static string HtmlEncode(string s)
        {
            return _innerUtility.HtmlEncode(s);
        }

        public static string HtmlEncode(object s)
        {
            return _innerUtility.HtmlEncode(s);
        }

        public static string HtmlDecode(string s)
        {
            return _innerUtility.HtmlDecode(s);
        }

        public static string UrlPathEncode(string s)
        {
            return _innerUtility.UrlPathEncode(s);
        }

        public static string UrlDecode(string s)
        {
            return _innerUtility.UrlDecode(s);
        }

        public static string UrlEncode(string s)
        {
            return _innerUtility.UrlEncode(s);
        }

        public static string UrlDecode(string s, Encoding e)
        {
            return _innerUtility.UrlDecode(s, e);
        }

        public static string UrlEncode(string s, Encoding e)
        {
            return _innerUtility.UrlEncode(s, e);
        }

        public static string HtmlAttributeEncode(string s)
        {
            return _innerUtility.HtmlAttributeEncode(s);
        }

        public static NameValueCollection ParseQueryString(string query)
        {
            return _innerUtility.ParseQueryString(query);
        }
    }
}
