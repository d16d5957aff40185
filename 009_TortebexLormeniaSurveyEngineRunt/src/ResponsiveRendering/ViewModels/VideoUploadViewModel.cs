/*
 * Holds a video question's video id, its preview URL, and the minimum and maximum duration, both
 * in whole seconds.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class VideoUploadViewModel : QuestionViewModel
    {
        public string VideoId { get; set; }
        public string PreviewUrl { get; set; }
        public int MinDurationInSeconds { get; set; }
        public int MaxDurationInSeconds { get; set; }
    }
}
