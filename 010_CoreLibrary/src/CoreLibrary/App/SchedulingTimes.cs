namespace CoreLibrary.App
{
    public enum SurveyProgressStatus
    {
        //DO NOT reorder or change this order
        NotDownloaded = 0,
        Downloading,
        NotStarted,
        InProgress,
        Complete
    }
    public static class SchedulingTimes
    {
        /// <summary>
        /// Seconds: 600 is 10 minutes and 60 * 15 is 900 seconds.
        /// </summary>
        public const int SurveyReminder = 600; //10 mins
        public const int BackgroundSyncJobService = 60 * 15; // 15mins
    }
}
