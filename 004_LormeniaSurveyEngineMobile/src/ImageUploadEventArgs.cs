/*
 * Adds a CameraOnly flag to the media upload event data for images.
 */
namespace Lormenia.SurveyEngine.Mobile
{
	public class ImageUploadEventArgs : MediaUploadEventArgs
	{
        public bool CameraOnly { get; set; }
	}
}
