/*
 * Result of a file hash check: whether the hash values matched.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileFileContentCheckResult
	{
		public bool HashValuesMatch { get; set; }
	}
}
