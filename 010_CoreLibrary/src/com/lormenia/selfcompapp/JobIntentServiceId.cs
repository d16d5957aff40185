/*
 * Integer ids for job intent services: 1 for the sync job, 2 for survey alarm scheduling.
 */
namespace com.lormenia.selfcompapp
{
    public static class JobIntentServiceId
    {
        public const int SyncJobServiceId = 1;
        public const int ScheduleSurveyAlarmJobId = 2;
    }
}
