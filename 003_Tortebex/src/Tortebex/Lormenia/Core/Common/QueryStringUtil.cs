/*
 * Converts query strings to and from NameValueCollection. Parsing splits on '&' and then on the
 * first '=', and URL-decodes both sides. Serializing writes '?' before the first pair and '&'
 * before the rest, URL-encodes only values, and can skip named keys case-insensitively. Both
 * public ToQueryString overloads and the XML-request variant go through one private serializer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Web;

namespace Tortebex.Lormenia.Core.Common
{
    public static class QueryStringUtil
    {
        public static NameValueCollection ToNameValueCollection(this String queryString)
        {
            var nvc = new NameValueCollection();
            if (!String.IsNullOrEmpty(queryString))
            {
                if (queryString.StartsWith("?"))
                {
                    queryString = queryString.Substring(1);
                }

                // Pairs without '=' are dropped below; a pair like "a=b=c" splits only at the
                // first '=', giving key "a" and value "b=c".
                var parameters = queryString.Split(new[] {'&'});

                var keyValues = parameters
                    .Where(p => p.Contains("="))
                    .Select(p => new {key = p.Split(new[] {'='}, 2)[0], val = p.Split(new[] {'='}, 2)[1]});

                foreach (var keyValue in keyValues)
                {
                    // Add appends rather than replaces, so a repeated key such as "x=1&x=2" keeps
                    // both values.
                    nvc.Add(HttpUtility.UrlDecode(keyValue.key), HttpUtility.UrlDecode(keyValue.val));
                }
            }
            return nvc;
        }

        public static string GetCurrentQueryStringWithoutFields(string[] fieldsToExclude, string query)
        {
            // A null or empty query yields null, not an empty string; otherwise the remaining
            // pairs are re-serialized by the parsed collection's ToString, without a leading '?'.
            string result = null;
            if (!string.IsNullOrEmpty(query))
            {
                var qnvc = HttpUtility.ParseQueryString(query);
                foreach (var s in fieldsToExclude)
                {
                    qnvc.Remove(s);
                }
                result = qnvc.ToString();
            }

            return result;
        }

        public static String ToQueryString(this NameValueCollection queryString)
        {
            return ToQueryStringWithoutSomeFields(queryString);
        }

        public static String ToQueryStringWithoutXmlOrJsonRequestFields(NameValueCollection queryString)
        {
            return ToQueryStringWithoutSomeFields(queryString,
                                                  new[] { "IsXmlRequest", "XmlEvent", "XmlControlId" });
        }

        private static String ToQueryStringWithoutSomeFields(NameValueCollection queryString, params String[] fieldsToExclude)
        {
            HashSet<string> exceptions = fieldsToExclude == null ? new HashSet<string>() : new HashSet<string>(fieldsToExclude, StringComparer.InvariantCultureIgnoreCase);
            Boolean first = true;
            StringBuilder result = new StringBuilder();

            // Keys whose value is null are skipped, and a key with several values emits one pair
            // per value, so {a: [1, 2]} becomes "?a=1&a=2"; an empty collection yields "".
            foreach (String key in queryString)
            {
                if ((!exceptions.Contains(key)) && queryString[key] != null)
                {
                    foreach (String value in queryString.GetValues(key))
                    {
                        result.Append(first ? "?" : "&");
                        result.Append(key);
                        result.Append("=");
                        result.Append(HttpUtility.UrlEncode(value));

                        first = false;
                    }
                }
            }

            return result.ToString();
        }

        public static String ToQueryString(NameValueCollection queryString, String paramName, String paramValue)
        {
            // Works on a copy so the caller's collection is unchanged; assigning through the
            // indexer replaces every existing value, so "a=1&a=2" with ("a", "3") serializes as
            // "?a=3".
            var newQueryString = new NameValueCollection(queryString);
            if (newQueryString.GetValues(paramName) == null)
            {
                newQueryString.Add(paramName, paramValue);
            }
            else
            {
                newQueryString[paramName] = paramValue;
            }

            return ToQueryString(newQueryString);
        }
    }
}
