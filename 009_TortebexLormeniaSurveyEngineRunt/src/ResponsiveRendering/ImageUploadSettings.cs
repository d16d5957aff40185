/*
 * Carries three integer limits for uploaded images: file size, width and height.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public class ImageUploadSettings
	{
		public int MaxImageFileSize { get; set; }
		public int MaxImageWidth { get; set; }
		public int MaxImageHeight { get; set; }
	}
}
