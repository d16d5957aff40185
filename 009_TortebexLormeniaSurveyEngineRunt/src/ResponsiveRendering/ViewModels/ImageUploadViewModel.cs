/*
 * Image upload question: the stored image id, a preview URL, a camera-only flag, and integer
 * limits on file size, width and height.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class ImageUploadViewModel : QuestionViewModel
	{
		public string ImageId { get; set; }
		public string ImagePreviewUrl { get; set; }
		public bool CameraOnly { get; set; }
		public int MaxImageFileSize { get; set; }
		public int MaxImageWidth { get; set; }
		public int MaxImageHeight { get; set; }
	}
}
