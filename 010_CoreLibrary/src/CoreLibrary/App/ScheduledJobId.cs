/*
 * String ids for scheduled jobs: respondent data upload, event log upload and respondent deletion.
 */
namespace CoreLibrary.App
{
    public static class ScheduledJobId
    {
        public const string UploadAllRespondentData = "upload_respondent_data";
        public const string UploadEventLog = "upload_event_log";
        public const string RespondentDeletion = "respondent_deletion";
    }
}
