/*
 * Reports every connection as non-secure: IsSecureConnection always returns false.
 */
namespace Tortebex.Lormenia.Core.Common
{
	public sealed class SecurityLib
	{
		public static bool IsSecureConnection => false;
   }
}
