/*
 * Separates audio uploads from video uploads.
 */
namespace Lormenia.SurveyEngine.Mobile
{
	public enum MediaUploadType
	{
		Audio,
		Video
	}
}
