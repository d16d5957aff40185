using Tortebex.Lormenia.Core.Common;
using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Services
{
    public static class SecurityServices
    {
        /// <summary>
        /// Get MD5 hash of input string
        /// </summary>
        public static string HashKeyMD5(string key)
        {
            return CryptographyLib.HashKey(key, HashAlgorithmType.MD5, string.Empty, true);
        }

        /// <summary>
        /// Rijndael: encrypt string input
        /// </summary>
        public static string EncryptStringRijndael(string input, string key)
        {
            return CryptographyLib.EncryptStringRijndael(input, key);
        }


        /// <summary>
        /// Tag-content stripping and the optional exception list pass straight to XssHelper.
        /// </summary>
        public static string StripXSS(string html, bool stripTagContent, params string[] exceptions)
        {
            return XssHelper.Strip(html, stripTagContent, exceptions);
        }


        /// <summary>
        /// Rijndael: decrypt string input to plain string
        /// </summary>
        public static string DecryptStringRijndael(string input, string key)
        {
            // The key must match the one given to EncryptStringRijndael for the input to decrypt.
            return CryptographyLib.DecryptStringRijndael(input, key);
        }
    }
}
