/*
 * Defines the question and loop context shared by media upload events, plus a video variant with
 * duration limits.
 */
namespace Lormenia.SurveyEngine.Mobile
{
	public class MediaUploadEventArgs : System.EventArgs
	{
		public string QuestionId { get; set; }

		public string LoopContext { get; set; }
	}
		
	public class VideoUploadEventArgs : MediaUploadEventArgs
	{
		public int MinDurationInSeconds { get; set; }
		public int MaxDurationInSeconds { get; set; }
	}
}
