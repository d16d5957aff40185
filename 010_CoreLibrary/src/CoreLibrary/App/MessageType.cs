/*
 * Message kinds with explicit numbers. Because values are fixed, a new kind must take an unused
 * number.
 */
namespace CoreLibrary.App
{
    public enum MessageType
    {
        // DO NOT reorder or change values
        DeepLinkSyncFinished = 0,
        DeepLinkSyncFailed = 1,
        UpdateSurveyListView = 2,
        MandatoryAppUpdateRequired = 3,
        UpdateAppNotificationView = 4,
        RespondentUploadFailed = 5,
        FullSyncRequired = 6,
        InstallReceiverProcessed = 7,
        DeepLinkSyncAddProgress = 8,
        UpdateSurveyContentFiles = 9,
        SurveyTimeoutTriggered = 10,
        DeepLinkSyncStarted = 11,
        ConnectionStatusUpdated = 12,
        PackageSyncAddProgress = 13,
        /// <summary>
        /// Number 14 is skipped: the sequence jumps from PackageSyncAddProgress at 13 to this
        /// member at 15.
        /// </summary>
        NotificationSurveyReminder = 15,
        SurveyAlarmTriggered = 16,
        FullSyncFinished = 17,
        BranchDeepLinkOpenSurvey = 18,
        BranchDeepLinkOpenConsole = 19,
        GetTokenAndPerformDeepLink = 20,
    }
}
