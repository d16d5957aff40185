/*
 * Audio upload question: the stored audio id, its preview URL, and the minimum and maximum
 * recording length in seconds.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class AudioUploadViewModel : QuestionViewModel
	{
		public string AudioId { get; set; }

		public string PreviewUrl { get; set; }

		public int MinDurationInSeconds { get; set; }

		public int MaxDurationInSeconds { get; set; }
	}
}
