/*
 * Turns the query part of a URL into a dictionary of decoded name/value pairs. ExtractQueryValues
 * takes everything after the first '?', and ParseQueryString rejects null and strips a leading
 * '?'. The internal overload then HTML-decodes the query, splits it on '&' and URL-decodes each
 * segment. A later duplicate name overwrites an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Lormenia.SurveyEngine.Mobile.Handlers
{
    class UrlParser
    {
        public static Dictionary<string, string> ExtractQueryValues(string url)
        {
            var index = url.IndexOf('?');
            if (index < 0) {
                return new Dictionary<string,string>();
            } else {
                return ParseQueryString(url.Substring(index+1));
            }
        }

        public static Dictionary<string, string> ParseQueryString(string query)
        {
            if (query == null) {
                throw new ArgumentNullException("query");
            }

            var result = new Dictionary<string, string>();
            if (query.Length == 0 || (query.Length == 1 && query[0] == '?')) {
                return result;
            }
            if (query[0] == '?') {
                query = query.Substring(1);
            }
            ParseQueryString(query, result);
            
            return result;
        }

        internal static void ParseQueryString(string query, Dictionary<string, string> result)
        {
            if (query.Length == 0) {
                return;
            }
 
            // HTML decoding runs before splitting, so an encoded &amp; separator splits like a
            // plain '&'. For example, a=1&amp;b=2 yields keys a and b.
            var decodedQuery = HttpUtility.HtmlDecode(query);
            var querySegments = decodedQuery.Split('&');
            foreach (var segment in querySegments) {
                var parsed = ParseQueryStringSegment(segment);
                // A blank segment comes back as a default pair with a null key and is skipped.
                if (parsed.Key == null) {
                    continue;
                }
                result[parsed.Key] = parsed.Value;
            }
        }

        static KeyValuePair<string, string> ParseQueryStringSegment(string segment)
        {
            if(String.IsNullOrWhiteSpace(segment)) {
                return new KeyValuePair<string, string>();
            }

            var split = segment.IndexOf('=');
            // A segment without '=' maps to itself; for example, debug becomes debug=debug.
            if (split == -1) {
                var decoded = HttpUtility.UrlDecode(segment);
                return new KeyValuePair<string, string>(decoded, decoded);
            }

            var parameterName = HttpUtility.UrlDecode(segment.Substring(0, split));

            // Splits at the first '=', so x=a=b gives the value a=b.
            var substringLength = segment.Length - split - 1;
            var parameterValue = HttpUtility.UrlDecode(segment.Substring(split + 1, substringLength));
            
            return new KeyValuePair<string, string>(parameterName, parameterValue);
        }
    }
}
