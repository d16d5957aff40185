namespace Lormenia.SurveyEngine.Mobile
{
    public class AudioUploadEventArgs : MediaUploadEventArgs
    {
        /// <summary>
        /// Duration limits for the recording, in seconds.
        /// </summary>
        public int MinDurationInSeconds { get; set; }

        public int MaxDurationInSeconds { get; set; }
    }
}
