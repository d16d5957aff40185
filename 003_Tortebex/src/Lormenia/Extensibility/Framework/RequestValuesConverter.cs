/*
 * Turns a dictionary into an ampersand-joined list of key=value pairs, with both sides
 * URL-encoded, and parses such a string back into a string dictionary. A null value is written as
 * the encoded NUL character and read back as null. Other values come back as their
 * invariant-culture text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;

namespace Lormenia.Extensibility.Framework
{
    public class RequestValuesConverter
    {
        public static string GetEncodedString(IDictionary values)
        {
            // UrlEncode escapes '&' and '=', so those characters inside a key or value cannot
            // split the pairs.
            return String.Join("&", values.Keys.Cast<object>().Select(key =>
                String.Format("{0}={1}", EncodeValue(key), EncodeValue(values[key]))).ToArray());
        }

        private static string EncodeValue(object val)
        {
            if (val == null)
                return HttpUtility.UrlEncode(Convert.ToString('\0', CultureInfo.InvariantCulture));

            return HttpUtility.UrlEncode(Convert.ToString(val, CultureInfo.InvariantCulture));
        }

        private static string DecodeValue(string val)
        {
            if (val == HttpUtility.UrlEncode(Convert.ToString('\0', CultureInfo.InvariantCulture)))
                return null;

            return HttpUtility.UrlDecode(val);
        }

        public static Dictionary<string, string> GetValuesFromString(string encodedString)
        {
            if (string.IsNullOrEmpty(encodedString))
                return new Dictionary<string, string>();

            // Splitting on '=' keeps only the first two parts, so "a=b=c" yields a → b. A pair
            // with no '=' fails on keyValue[1], and a repeated key makes ToDictionary throw.
            return encodedString.Split(new[] { '&' }).Select(i => i.Split(new[] { '=' }))
                    .ToDictionary(keyValue => HttpUtility.UrlDecode(keyValue[0]), keyValue => DecodeValue(keyValue[1]));
        }
    }
}
