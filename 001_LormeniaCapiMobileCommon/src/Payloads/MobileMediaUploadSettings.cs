/*
 * Image upload limits: maximum width, maximum height, thumbnail size and maximum file size.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileMediaUploadSettings
	{
		public int ImageUploadMaxWidth { get; set; }
		public int ImageUploadMaxHeight { get; set; }
		public int ImageUploadThumbSize { get; set; }
		public int ImageUploadMaxFileSize { get; set; }
	}
}
