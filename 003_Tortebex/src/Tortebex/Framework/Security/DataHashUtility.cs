using System;
using System.Linq;

namespace Tortebex.Framework.Security
{
    /// <summary>
    /// Tells whether a stored value is already a hash, written as hexadecimal digits of the
    /// length the hash algorithm gives (32 for MD5, 128 for SHA512).
    /// </summary>
    public static class DataHashUtility
    {
        public enum HashAlgorithms
        {
            MD5 = 32,
            SHA512 = 128
        }

        public static bool IsHashed(string value, params HashAlgorithms[] algorithms)
        {
            return !string.IsNullOrEmpty(value)
                && algorithms.Any(a => value.Length == (int)a)
                && value.All(Uri.IsHexDigit);
        }
    }
}
