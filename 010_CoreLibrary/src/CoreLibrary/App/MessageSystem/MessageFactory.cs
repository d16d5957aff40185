/*
 * Builds each Message the app sends through MessageHub, one static method per message type.
 * Parameters are attached with Set, which returns the same message, so calls chain. A receiver
 * must Get each value with the key and type it was set with, or Get throws.
 */
namespace CoreLibrary.App.MessageSystem
{
    public static class MessageFactory
    {
        public static Message CreateUpdateSurveyListView()
        {
            return new Message(MessageType.UpdateSurveyListView);
        }

        public static Message CreateUpdateAppNotificationView()
        {
            return new Message(MessageType.UpdateAppNotificationView);
        }

        public static Message CreateUpdateSurveyContentFiles()
        {
            return new Message(MessageType.UpdateSurveyContentFiles);
        }

        public static Message CreateRespondentUploadFailed()
        {
            return new Message(MessageType.RespondentUploadFailed);
        }

        public static Message CreateFullSyncRequired()
        {
            return new Message(MessageType.FullSyncRequired);
        }

        public static Message CreateFullSyncFinished()
        {
            return new Message(MessageType.FullSyncFinished);
        }

        public static Message CreateNotificationSurveyReminder()
        {
            return new Message(MessageType.NotificationSurveyReminder);
        }

        public static Message CreateMandatoryAppUpdateRequired(bool showModal)
        {
            // Stored boxed as a bool, so receivers read it with Get<bool> on this key.
            return new Message(MessageType.MandatoryAppUpdateRequired).Set(MessageParamKey.ShowMandatoryAppUpdateRequiredModal, showModal);
        }

        public static Message CreateConnectionStatusUpdated(bool isOnline)
        {
            // The online state uses the general BooleanResult key, so receivers of
            // ConnectionStatusUpdated read that key, not one named for connectivity.
            return new Message(MessageType.ConnectionStatusUpdated).Set(MessageParamKey.BooleanResult, isOnline);
        }

        public static Message CreateDeepLinkSyncStarted()
        {
            return new Message(MessageType.DeepLinkSyncStarted);
        }

        public static Message CreateDeepLinkSyncFinished()
        {
            return new Message(MessageType.DeepLinkSyncFinished);
        }

        /// <summary>
        /// The message type is DeepLinkSyncFailed. Stage and fail type are stored as their enum
        /// types, so receivers must Get them as DeepLinkStage and DeepLinkFailType.
        /// </summary>
        public static Message CreateDeepLinkSyncErrored(DeepLinkStage stage, DeepLinkFailType failType)
        {
            return new Message(MessageType.DeepLinkSyncFailed)
                .Set(MessageParamKey.DeepLinkStage, stage)
                .Set(MessageParamKey.DeepLinkFailType, failType);
        }

        /// <summary>
        /// Deep link and package sync progress share the AdditionalProgress key and differ only in
        /// message type, so receivers tell them apart by type.
        /// </summary>
        public static Message CreateDeepLinkSyncAddProgress(int progress)
        {
            return new Message(MessageType.DeepLinkSyncAddProgress).Set(MessageParamKey.AdditionalProgress, progress);
        }

        public static Message CreatePackageSyncAddProgress(int progress)
        {
            return new Message(MessageType.PackageSyncAddProgress).Set(MessageParamKey.AdditionalProgress, progress);
        }

        /// <summary>
        /// Receivers read the modal flag back as a bool on ShowTimeoutModal.
        /// </summary>
        public static Message CreateSurveyTimeoutTriggered(bool showModal)
        {
            return new Message(MessageType.SurveyTimeoutTriggered).Set(MessageParamKey.ShowTimeoutModal, showModal);
        }

        /// <summary>
        /// A null notificationId is allowed, because Get skips the type check for null and returns
        /// null.
        /// </summary>
        public static Message CreateSurveyAlarmTriggered(string notificationId)
        {
            return new Message(MessageType.SurveyAlarmTriggered).Set(MessageParamKey.NotificationId, notificationId);
        }
    }
}
