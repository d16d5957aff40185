/*
 * Shows and clears the notification for background audio recording.
 */
namespace CoreLibrary.App.NotificationManagers
{
    public interface IAudioRecordNotificationManager
    {
        void NotifyBackgroundAudioRecording();
        void ClearAudioRecordingNotification();
    }
}
