using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace Tortebex.Framework.Common
{
    /// <summary>
    /// Static-only holder of hashing and cipher helpers; the private constructor keeps it from
    /// being instantiated.
    /// </summary>
    public sealed class CryptographyLib
    {
        #region Constructors

        private CryptographyLib()
        {
        }

        #endregion

        #region calculate hash used for encryption

        /// <summary>
        /// Get an MD5 hashed string from a provided string 'saltedValue'
        /// </summary>
        /// <param name="saltedValue">String to be hashed</param>
        /// <returns> Hashed string</returns>
        public static string CreateMD5Hash(string saltedValue)
        {
            var toByteArray = Encoding.UTF8.GetBytes(saltedValue);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            var hash = md5.ComputeHash(toByteArray);
            // An MD5 digest is 16 bytes, so the Base64 result is always 24 characters, ending in
            // "==".
            return Convert.ToBase64String(hash);
        }

        public static string CreateMd5CachedKey(object cacheKey)
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            // The key object's type must be serializable by BinaryFormatter, otherwise Serialize
            // throws SerializationException.
            formatter.Serialize(stream, cacheKey);
            byte[] buffer = stream.ToArray();
            var md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(buffer);
            return new string(new ASCIIEncoding().GetChars(result));
        }
        #endregion

        #region Symmetric Cryptography
        
        /// <summary>
        /// Convert plain text to encrypted text using Rijndael and cipher mode.
        /// </summary>
        /// <param name="data">Input string</param>
        /// <param name="rgbKey">VID</param>
        /// <param name="rgbIv">IV</param>
        /// <param name="cipherMode">Mode in which cipher operates</param>
        /// <returns>Encrypted string</returns>
        /// <remarks>Internal helper function.</remarks>
        /// <exception cref="CryptographicException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="ArgumentNullException"/>
        public static string EncryptData(string data, string rgbKey, string rgbIv, CipherMode cipherMode = CipherMode.CBC)
        {
            // Key and IV arrive as Base64 and are decoded first, so malformed Base64 throws
            // FormatException. Text is taken as UTF-8, matching the string overload of
            // DecryptData.
            return EncryptData(data, Convert.FromBase64String(rgbKey), Convert.FromBase64String(rgbIv), cipherMode, Encoding.UTF8);
        }

        /// <summary>
        /// Convert plain text to encrypted text using Rijndael and cipher mode.
        /// </summary>
        /// <param name="data">Input string</param>
        /// <param name="rgbKeyBytes">VID</param>
        /// <param name="rgbIvBytes">IV</param>
        /// <param name="cipherMode">Mode in which cipher operates</param>
        /// <returns>Encrypted string</returns>
        /// <remarks>Internal helper function.</remarks>
        /// <exception cref="CryptographicException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="ArgumentNullException"/>
        public static string EncryptData(string data, byte[] rgbKeyBytes, byte[] rgbIvBytes, CipherMode cipherMode, Encoding encoding)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Mode = cipherMode;

            // The key must be 16, 24 or 32 bytes and the IV one block (16 bytes by default),
            // otherwise CreateEncryptor throws CryptographicException.
            ICryptoTransform transform = rijndaelCipher.CreateEncryptor(rgbKeyBytes, rgbIvBytes);

            byte[] plainText = encoding.GetBytes(data);
            MemoryStream memStream = new MemoryStream();

            using (CryptoStream cryptoStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write))
            {
                cryptoStream.Write(plainText, 0, plainText.Length);
                // FlushFinalBlock writes the padded last block. With the default PKCS7 padding a
                // 5-byte input yields 16 bytes of ciphertext, and 16 bytes yield 32.
                cryptoStream.FlushFinalBlock();
            }

            // ToArray still works after disposing the CryptoStream has closed memStream.
            return Convert.ToBase64String(memStream.ToArray());
        }

        /// <summary>
        /// Convert encrypted text to plain text using Rijndael and cipher mode.
        /// </summary>
        /// <param name="encryptedData">Encrypted string</param>
        /// <param name="rgbKey">VID</param>
        /// <param name="rgbIv">IV</param>
        /// <param name="cipherMode">Mode in which cipher operates</param>
        /// <returns>Plain text string</returns>
        /// <remarks>Internal helper function.</remarks>
        /// <exception cref="CryptographicException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="ArgumentNullException"/>
        public static string DecryptData(string encryptedData, string rgbKey, string rgbIv, CipherMode cipherMode = CipherMode.CBC)
        {
            return DecryptData(encryptedData, Convert.FromBase64String(rgbKey), Convert.FromBase64String(rgbIv), cipherMode, Encoding.UTF8);
        }

        /// <summary>
        /// Convert encrypted text to plain text using Rijndael and cipher mode.
        /// </summary>
        /// <param name="encryptedData">Encrypted string</param>
        /// <param name="rgbKeyBytes">VID</param>
        /// <param name="rgbIvBytes">IV</param>
        /// <param name="cipherMode">Mode in which cipher operates</param>
        /// <returns>Plain text string</returns>
        /// <remarks>Internal helper function.</remarks>
        /// <exception cref="CryptographicException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="ArgumentNullException"/>
        public static string DecryptData(string encryptedData, byte[] rgbKeyBytes, byte[] rgbIvBytes, CipherMode cipherMode, Encoding encoding)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Mode = cipherMode;

            ICryptoTransform transform = rijndaelCipher.CreateDecryptor(rgbKeyBytes, rgbIvBytes);

            // Input must be Base64 ciphertext made with the same key, IV, mode and encoding. A
            // wrong key usually surfaces as a CryptographicException when padding is removed.
            byte[] encryptedDataBytes = Convert.FromBase64String(encryptedData);
            MemoryStream memStream = new MemoryStream();

            using (CryptoStream cryptoStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write))
            {
                cryptoStream.Write(encryptedDataBytes, 0, encryptedDataBytes.Length);
                cryptoStream.FlushFinalBlock();
            }

            return encoding.GetString(memStream.ToArray());
        }

        #endregion

        #region Asymmetric Cryptography
        /// <summary>
        /// Convert plain text to encrypted text using RSA.
        /// </summary>
        /// <param name="data">Input string</param>
        /// <param name="publicKeyXml">Public Key</param>
        /// <returns>Encrypted string</returns>
        /// <remarks>Internal helper function.</remarks>
        /// <exception cref="CryptographicException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="ArgumentNullException"/>
        public static string RSAEncryptData(string data, string publicKeyXml)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publicKeyXml);

            // false selects PKCS#1 v1.5 padding, which limits the message to the key size in bytes
            // minus 11, e.g. 117 UTF-8 bytes for a 1024-bit key.
            var encryptedData = rsa.Encrypt(Encoding.UTF8.GetBytes(data), false);
            
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Convert encrypted text to plain text using RSA.
        /// </summary>
        /// <param name="data">Input string</param>
        /// <param name="privateKeyXml">Private Key</param>
        /// <returns>Decrypted string</returns>
        /// <remarks>Internal helper function.</remarks>
        /// <exception cref="CryptographicException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="ArgumentNullException"/>
        public static string RSADecryptData(string data, string privateKeyXml)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            // The XML must carry the private parameters, and the padding flag below must match the
            // one used to encrypt.
            rsa.FromXmlString(privateKeyXml);
            
            byte[] encryptedData = Convert.FromBase64String(data);
            var decryptedData = rsa.Decrypt(encryptedData, false);
            return Encoding.UTF8.GetString(decryptedData);
        }

        #endregion

        #region Rijndael
        public static string DecryptStringRijndael(string input, string key)
        {
            int decryptByteLength = 0;
            byte[] buffer = DecryptRijndael(input, key, out decryptByteLength);
            return Encoding.UTF8.GetString(buffer, 0, decryptByteLength);
        }

        /// <summary>
        /// The buffer is sized to the ciphertext, which PKCS7 makes at least one byte longer than
        /// the plaintext, so it always fits. Only the first decryptByteLength bytes hold data. For
        /// example, 20 plaintext bytes give a 32-byte array with decryptByteLength 20.
        /// </summary>
        public static byte[] DecryptRijndael(string input, string key, out int decryptByteLength)
        {
            byte[] inputByteArray = Convert.FromBase64String(input);
            // No IV is set because ECB does not use one; the key must be the same Base64 key given
            // to EncryptRijndael.
            var symmetricKey = new RijndaelManaged { Key = Convert.FromBase64String(key), Padding = PaddingMode.PKCS7, Mode = CipherMode.ECB };

            ICryptoTransform decryptor = symmetricKey.CreateDecryptor();

            CryptoStream csDecryptedStream = new CryptoStream(new MemoryStream(inputByteArray), decryptor, CryptoStreamMode.Read);

            byte[] temp = new byte[inputByteArray.Length];
            decryptByteLength = 0;
            int read;
            // Read may return fewer bytes than asked for, so it loops until the stream ends or the
            // buffer is full.
            while (decryptByteLength < temp.Length && (read = csDecryptedStream.Read(temp, decryptByteLength, temp.Length - decryptByteLength)) > 0)
            {
                decryptByteLength += read;
            }

            return temp;
        }

        public static string EncryptStringRijndael(string input, string key)
        {
            return EncryptRijndael(Encoding.UTF8.GetBytes(input), key);
        }

        public static string EncryptRijndael(byte[] input, string key)
        {
            byte[] inputByteArray = input;
            MemoryStream msOut = new MemoryStream();

            RijndaelManaged symmetricKey = new RijndaelManaged { Key = Convert.FromBase64String(key), Padding = PaddingMode.PKCS7, Mode = CipherMode.ECB };
           
             CryptoStream cs = new CryptoStream(msOut, symmetricKey.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);

            // Closing flushes the padded final block into msOut; ToArray still works on the closed
            // stream.
            cs.Close();

            return Convert.ToBase64String(msOut.ToArray());
        }
        #endregion

        #region hash key
        /// <summary>
        /// The key is ASCII-encoded, so non-ASCII characters become '?' before hashing. Any algo
        /// other than MD5 falls through to SHA-1. When hex is true, joinStr is ignored. For
        /// example, bytes {1, 255} give "1-255" with joinStr "-", or "01FF" as hex.
        /// </summary>
        public static string HashKey(string key, HashAlgorithmType algo, string joinStr, bool hex)
        {
            var asciiEncoding = new ASCIIEncoding();
            byte[] byteArray = asciiEncoding.GetBytes(key);

            byte[] hashResult = null;
            if (algo == HashAlgorithmType.MD5)
                hashResult = new MD5CryptoServiceProvider().ComputeHash(byteArray);
            else
                hashResult = new SHA1CryptoServiceProvider().ComputeHash(byteArray);

            if (!hex)
            {
                return ByteArray2String(hashResult, joinStr);
            }
            return ByteArrayToHexString(hashResult);
        }

        private static string ByteArray2String(byte[] hashResult, string joinStr)
        {
            // GetUpperBound(0) is length minus one, so there is one slot per byte.
            int idx = hashResult.GetUpperBound(0);
            string[] strResult = new string[idx + 1];

            for (int i = 0; i <= idx; i++)
            {
                strResult[i] = hashResult[i].ToString(System.Globalization.CultureInfo.InvariantCulture); 
            }
            return string.Join(joinStr, strResult);
        }

        private static string ByteArrayToHexString(byte[] bytes)
        {
            // The capacity of three per byte exceeds the two hex digits each byte needs.
            StringBuilder hex = new StringBuilder(3 * bytes.Length);

            foreach (byte b in bytes)
            {
                hex.AppendFormat("{0:X2}", b);
            }

            return hex.ToString(0, hex.Length);
        }
        #endregion
    }
}
