/*
 * Upload reply with a checksum and whether data upload is allowed.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MediaUploadResult
	{
		public string Checksum { get; set; }
		public bool IsDataUploadAllowed { get; set; }
	}
}
