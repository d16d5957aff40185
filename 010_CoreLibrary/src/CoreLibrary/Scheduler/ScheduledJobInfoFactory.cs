/*
 * Builds the three recurring jobs, each with a fixed JobId string and a first run time set to one
 * interval after the current UTC time. Each interval matches the job's own rescheduling period: 30
 * minutes for the respondent data upload, and 60 for the event log upload and for respondent
 * deletion.
 */
using System;
using CoreLibrary.Data.Model;
using CoreLibrary.Scheduler.Job;

namespace CoreLibrary.Scheduler
{
    public static class ScheduledJobInfoFactory
    {
        public static UploadAllRespondentDataJob CreateUploadAllRespondentDataJob()
        {
            return new UploadAllRespondentDataJob()
            {
                JobId = "upload_respondent_data",
                NextRunTime = DateTime.UtcNow.AddMinutes(30)
            };
        }

        public static UploadEventLogJob CreateUploadEventLogJob()
        {
            return new UploadEventLogJob()
            {
                JobId = "upload_event_log",
                NextRunTime = DateTime.UtcNow.AddMinutes(60)
            };
        }

        public static RespondentDeletionJob CreateRespondentDeletionJob()
        {
            return new RespondentDeletionJob()
            {
                JobId = "respondent_deletion",
                NextRunTime = DateTime.UtcNow.AddMinutes(60)
            };
        }
    }
    
}
