/*
 * Keys for app preference entries. Each constant is the stored key itself, so changing a value
 * leaves anything saved under the old string unreachable.
 */
namespace CoreLibrary.App
{
    public static class AppPrefKeys
    {
        public const string CurrentOpenedSurveyEntryId = "appprefkeys_currentopenedsurveyentryid";
        // Deep Link
        public const string DeepLinkCompleted = "appprefkeys_deeplinkcompleted";
        public const string DeepLinkSuccess = "appprefkeys_deeplinksuccess";
        public const string DeepLinkFailStage = "appprefkeys_deeplinkfailstage";
        public const string DeepLinkFailType = "appprefkeys_deeplinkfailtype";
        public const string DeepLinkServerInfoId = "appprefkeys_deeplinkserverinfoid";
        public const string DeepLinkProjectId = "appprefkeys_deeplinkprojectid";
        public const string DeepLinkRespondentId = "appprefkeys_deeplinkrespondentid";
        public const string NotificationSurveyReminder = "appprefkeys_notificationsurveyreminder";
        public const string AlarmNotificationId = "appprefkeys_alarmnotificationid";

        /// <summary>
        /// Every key here carries the appprefkeys_ prefix. A new key needs a value distinct from
        /// all the others, or two settings would share one stored entry.
        /// </summary>
        public const string DeepLinkDeferredCheck = "appprefkeys_deeplinkdeferredcheck";
        public const string DeepLinkStartedServerInfoId = "appprefkeys_deeplinkstartedserverinfoid";
        public const string DeepLinkStartedProjectId = "appprefkeys_deeplinkstartedprojectid";
    }
}
