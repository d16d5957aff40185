/*
 * Kinds of sync task. Values are pinned at FileContentCheck 8, UploadAllRespondentData 12 and
 * FullSync 17, and the members after each pin count up from it. This leaves 7, 11 and 16 unused.
 */
namespace CoreLibrary.App
{
    public enum SyncTaskType
    {
        Unknown = 0,

        DeepLinkingSync,

        SurveyInfo,

        DownloadResources,
        DownloadResource,

        DownloadSurveyPackage,
        DownloadFile,

        FileContentCheck = 8,

        ProjectSyncTask,

        DownloadRespondent,

        UploadAllRespondentData = 12,
        UploadRespondents,
        UploadBugReport,
        UploadAllLogs,
        FullSync = 17,

        UploadEventLogs,
        BackgroundSync,

        UploadEmail,
        UploadEmails,

        CheckSurveyPackage,
        UpdateSurveyPackage,
        CheckSurveyInfo,

        DeepLinkToken
    }
}
