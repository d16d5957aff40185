/*
 * An image upload for a project; GenerateChecksum returns the Base64 MD5 of RawContent by calling
 * SecurityUtil.
 */
using Lormenia.Capi.Mobile.Common.Utils;

namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileImageUpload
	{
		public string ProjectId { get; set; }
		public string ImageId { get; set; }
		public byte[] RawContent { get; set; }

		public string GenerateChecksum()
		{
			return SecurityUtil.CreateMd5Hash(RawContent);
		}
	}
}
