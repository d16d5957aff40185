/*
 * Static helpers used across the mobile library: integer lists stored as JSON strings, random
 * strings from a cryptographic generator, date and version formatting, domain and HTTPS URL
 * checks, forced garbage collection, a server certificate callback, and object-to-dictionary
 * conversion through JSON. The methods share no state. The exception is the certificate callback,
 * which FixCertificateIssue installs on ServicePointManager for the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using CoreLibrary.App.Configs;

namespace CoreLibrary.Utils
{
    public class MobileUtils
    {
        /// <summary>
        /// Null or empty input serializes the items as given, duplicates included. Otherwise only
        /// ids not already present are appended, keeping the order. For example, "[1,2]" with 2 and
        /// 3 gives "[1,2,3]".
        /// </summary>
        public static string AddToJsonList(string jsonList, params int[] items)
        {
            List<int> arrayList;
            if (string.IsNullOrEmpty(jsonList))
            {
                arrayList = new List<int>(items);
                return JsonConvert.SerializeObject(arrayList);
            }

            arrayList = JsonConvert.DeserializeObject<List<int>>(jsonList);
            foreach (var id in items)
            {
                if (!arrayList.Contains(id))
                {
                    arrayList.Add(id);
                }
            }

            return JsonConvert.SerializeObject(arrayList);
        }

        /// <summary>
        /// Removes every occurrence of each item, and null or empty input yields "[]". For example,
        /// "[1,2,2,3]" without 2 gives "[1,3]".
        /// </summary>
        public static string RemoveFromJsonList(string jsonList, params int[] items)
        {
            List<int> list;
            if (string.IsNullOrEmpty(jsonList))
            {
                list = new List<int>();
                return JsonConvert.SerializeObject(list);
            }

            list = JsonConvert.DeserializeObject<List<int>>(jsonList);
            if (list.Count > 0)
            {
                foreach (var item in items)
                {
                    list.RemoveAll(i => i == item);
                }
            }

            return JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// Null or empty input counts as not present and is not parsed.
        /// </summary>
        public static bool CheckExistInJsonList(string jsonList, int item)
        {
            if (string.IsNullOrEmpty(jsonList))
            {
                return false;
            }

            var list = JsonConvert.DeserializeObject<List<int>>(jsonList);
            return list.Contains(item);
        }

        /// <summary>
        /// Each character comes from four random bytes read as an unsigned int, taken modulo the
        /// charset length. For example, the value 65 with the 62-character alphanumeric set picks
        /// index 3. A size of 0 returns an empty string.
        /// </summary>
        public static string RandomString(int size, string charset)
        {
            using (var random = RandomNumberGenerator.Create())
            {
                var builder = new StringBuilder();
                var buffer = new byte[4];
                char c;
                for (var i = 0; i < size; i++)
                {
                    random.GetBytes(buffer);
                    var value = BitConverter.ToUInt32(buffer, 0);
                    c = charset[(int)(value % (uint)charset.Length)];
                    builder.Append(c);
                }

                return builder.ToString();
            }
        }

        public static string RandomAlphaNumeric(int size)
        {
            var charset = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            return RandomString(size, charset);
        }

        public static string RandomNumeric(int size)
        {
            var charset = "0123456789";
            return RandomString(size, charset);
        }

        public static string RandomUpperCaseAlpha(int size)
        {
            var charset = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            return RandomString(size, charset);
        }

        /// <summary>
        /// Reads one object with BinaryFormatter and casts it to T. A stored object of another type
        /// throws InvalidCastException.
        /// </summary>
        public static T DeserializeObject<T>(Stream stream)
        {
            var bf = new BinaryFormatter();
            return (T)bf.Deserialize(stream);
        }

        /// <summary>
        /// Sortable "s" pattern (yyyy-MM-ddTHH:mm:ss) directly followed by the "zzz" offset, such
        /// as +02:00, with no separator.
        /// </summary>
        public static string DateTimeToString(DateTime dateTime)
        {
            return (dateTime.ToString("s") + dateTime.ToString("zzz"));
        }

        public static string DateTimeToStringWithoutTimeZone(DateTime dateTime)
        {
            return (dateTime.ToString("s"));
        }

        public static string ByteArrayToHexString(byte[] ba)
        {
            return BitConverter.ToString(ba).Replace("-", "");
        }

        /// <summary>
        /// Compares only calendar year and day of year; time of day and DateTimeKind play no part.
        /// </summary>
        public static bool IsSameDay(DateTime date1, DateTime date2)
        {
            return date1.Year == date2.Year &&
                   date1.DayOfYear == date2.DayOfYear;
        }

        public static bool IsToday(DateTime date)
        {
            var today = DateTime.Today;
            return today.Year == date.Year && today.DayOfYear == date.DayOfYear;
        }

        /// <summary>
        /// Parses with invariant culture and default styles. It returns false on failure instead of
        /// throwing.
        /// </summary>
        public static bool ConvertDateTime(string dateTimeString, out DateTime dateTime)
        {
            return DateTime.TryParse(dateTimeString, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out dateTime);
        }

        public static Version ConvertVersionStringToVersion(string versionStr)
        {
            var parsedVersion = new Version(versionStr);
            var major = parsedVersion.Major;
            var minor = parsedVersion.Minor;
            // Build shouldn't be less than 0
            var build = parsedVersion.Build < 0 ? 0 : parsedVersion.Build;
            var revision = 0;
            var formattedVersion = new Version(major, minor, build, revision);
            return formattedVersion;
        }

        /// <summary>
        /// Matches the whole value, ignoring case, against the brand's restricted domain pattern,
        /// where * stands for any run of characters.
        /// </summary>
        public static bool IsValidHostDomainBasedOnBrandedRegexDomain(string value)
        {
            var regexPattern = WildCardToRegexString(ConfigService.Brand.RestrictedDomainName);
            var regex = new Regex(regexPattern, RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
            return regex.IsMatch(value);
        }

        /// <summary>
        /// Escapes the whole value, turns each escaped * back into .*, and anchors both ends; "a*b"
        /// becomes ^a.*b$.
        /// </summary>
        public static string WildCardToRegexString(string wildcardValue)
        {
            return "^" + Regex.Escape(wildcardValue).Replace("\\*", ".*") + "$";
        }

        /// <summary>
        /// True only for an absolute URI whose scheme is https. A plain http URL returns false.
        /// </summary>
        public static bool CheckValidHttpUrlScheme(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme == Uri.UriSchemeHttps;
        }

        /// <summary>
        /// Rewrites the scheme to https. Port -1 makes UriBuilder use the scheme's default, so any
        /// explicit port is left out.
        /// </summary>
        public static string GetValidHttpUrlScheme(string url)
        {
            var fixedUri = new UriBuilder(url) { Scheme = Uri.UriSchemeHttps, Port = -1 };
            return fixedUri.ToString();
        }

        /// <summary>
        /// The compaction mode applies to the next blocking full collection, which GC.Collect
        /// starts at once. The large object heap is therefore compacted on each call.
        /// </summary>
        public static void CollectMemory()
        {
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect();
        }

        /// <summary>
        /// Fixes the error SecurityError/Failure with error message: There is a problem with the certificate for this website…
        /// </summary>
        public static void FixCertificateIssue()
        {
            // Replaces the validation callback for every later ServicePointManager-based
            // connection in the process.
            ServicePointManager.ServerCertificateValidationCallback = OnCertificateValidationCallBack;
        }


        /// <summary>
        /// A certificate with no policy errors is accepted. When the only error is a chain error,
        /// the certificate is rejected if any chain status reports a flag other than NoError, and
        /// accepted otherwise, including when chain or its status array is null. Any other error
        /// combination is rejected.
        /// </summary>
        private static bool OnCertificateValidationCallBack(
        object sender,
        X509Certificate certificate,
        X509Chain chain,
        System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == 0)
            {
                return true;
            }

            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
            {
                if (chain != null && chain.ChainStatus != null)
                {
                    foreach (X509ChainStatus status in chain.ChainStatus)
                    {
                        if (status.Status != X509ChainStatusFlags.NoError)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Round-trips obj through JSON, so its serialized properties become the keys. Any
        /// serialization or conversion error returns an empty dictionary instead of throwing.
        /// </summary>
        public static Dictionary<string, TValue> ConvertToDictionary<TValue>(object obj)
        {
            try
            {
                var json = JsonConvert.SerializeObject(obj);
                var dictionaryObj = JsonConvert.DeserializeObject<Dictionary<string, TValue>>(json);
                return dictionaryObj;
            }
            catch (Exception)
            {
                return new Dictionary<string, TValue>();
            }
        }

    }
}
