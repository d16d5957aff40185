/*
 * Encrypts end-user credentials and computes MD5 checksums. SerializeMobileEndUser turns a
 * MobileEndUser into JSON, encrypts it with TripleDES in ECB mode with PKCS7 padding, and returns
 * Base64; DeserializeMobileEndUser runs the same chain backwards. Both directions build their
 * cipher through SetUp, whose key is the MD5 of CommonConstants.SharedEncryptionKey, so the two
 * ends agree only while that constant matches. The hash helpers return Base64 MD5 strings for
 * text, byte arrays or files.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Lormenia.Capi.Mobile.Common.Model;
using Newtonsoft.Json;

namespace Lormenia.Capi.Mobile.Common.Utils
{
	public static class SecurityUtil
	{
		public static string SerializeMobileEndUser(MobileEndUser mobileEndUser)
		{
			return Encrypt(JsonConvert.SerializeObject(mobileEndUser));
		}

		public static MobileEndUser DeserializeMobileEndUser(string mobileEndUser)
		{
			// Empty input gives null instead of reaching Decrypt and throwing a SecurityException.
			if (string.IsNullOrEmpty(mobileEndUser))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<MobileEndUser>(Decrypt(mobileEndUser));
		}

		private static string Encrypt(string value)
		{
			try
			{
				var tDESCryptoServiceProvider = SetUp();

				byte[] encValue;
				var valueByteArray = Encoding.UTF8.GetBytes(value);
				try
				{
					encValue = tDESCryptoServiceProvider.CreateEncryptor().TransformFinalBlock(
						valueByteArray, 0, valueByteArray.Length);
				}
				finally
				{
					// Clear frees the provider even when the transform throws.
					tDESCryptoServiceProvider.Clear();
				}

				return Convert.ToBase64String(encValue);
			}
			catch (Exception)
			{
				// Any failure in encoding, key setup or the transform becomes a bare
				// SecurityException, and the original exception is not kept.
				throw new SecurityException();
			}
		}

		private static string Decrypt(string value)
		{
			try
			{
				var tDESCryptoServiceProvider = SetUp();

				byte[] decValue;
				var valueByteArray = Convert.FromBase64String(value);
				try
				{
					decValue =
						tDESCryptoServiceProvider.CreateDecryptor().TransformFinalBlock(valueByteArray, 0, valueByteArray.Length);
				}
				finally
				{
					// Clear frees the provider even when the transform throws.
					tDESCryptoServiceProvider.Clear();
				}
				return Encoding.UTF8.GetString(decValue);
			}
			catch (Exception)
			{
				// Invalid Base64 and padding that fails its check both end here as a bare
				// SecurityException.
				throw new SecurityException();
			}
		}

		/// <summary>
		/// An MD5 digest is 16 bytes, which is a valid TripleDES key length; ECB uses no IV, so the
		/// provider's generated IV has no effect.
		/// </summary>
		private static TripleDESCryptoServiceProvider SetUp()
		{
			var md5CryptoServiceProvider = new MD5CryptoServiceProvider();
			var key = md5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(CommonConstants.SharedEncryptionKey));
			md5CryptoServiceProvider.Clear();

			var tDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
			tDESCryptoServiceProvider.Key = key;
			tDESCryptoServiceProvider.Mode = CipherMode.ECB;
			tDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;
			return tDESCryptoServiceProvider;
		}

		/// <summary>
		/// Uses UTF-8 bytes, so the same text gives the same hash on every platform.
		/// </summary>
		public static string CreateMd5Hash(string data)
		{
			return CreateMd5Hash(Encoding.UTF8.GetBytes(data));
		}

		public static string CreateMd5Hash(byte[] bytes)
		{
			using (var md5Hasher = MD5.Create())
			{
				// A 16-byte digest becomes a 24-character Base64 string.
				return Convert.ToBase64String(md5Hasher.ComputeHash(bytes));
			}
		}

		/// <summary>
		/// Streams the file rather than loading it whole; File.OpenRead throws if the file is
		/// missing.
		/// </summary>
		public static string CreateMd5HashFromFile(string filename)
		{
			using (var md5Hasher = MD5.Create())
			using (var fileStream = File.OpenRead(filename))
			{
				return Convert.ToBase64String(md5Hasher.ComputeHash(fileStream));
			}
		}
	}
}
