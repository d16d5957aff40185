/*
 * Tracks whether the app is in the background and schedules or clears the survey reminder as it
 * moves between background and foreground. Both flags are static, so every instance, including the
 * lazily created Instance, shares them.
 */
using CoreLibrary.App;
using CoreLibrary.App.NotificationManagers;
using CoreLibrary.Data;
using Java.Lang;

namespace com.lormenia.selfcompapp
{
    public class LifecycleService
    {
        private static LifecycleService _instance;
        private static bool _audioCaptureActive;

        public bool AudioCaptureActive { get { return _audioCaptureActive; } set { _audioCaptureActive = value; } }
        public static LifecycleService Instance => _instance ?? (_instance = new LifecycleService());
        public static bool IsAppInBackground { get; private set; }

        public LifecycleService()
        {
            // Each construction resets the shared audio flag to false.
            _audioCaptureActive = false;
        }

        public void TriggerAppEnterBackground()
        {
            IsAppInBackground = true;
            // The background flag is set first; while audio capture is active, no reminder is
            // scheduled.
            if (_audioCaptureActive)
            {
                return;
            }

            SelfCompMobile.Instance.GetService<IReminderManager>().ScheduleSurveyReminder();
        }

        public void TriggerAppEnterForeground()
        {
            IsAppInBackground = false;
            // Coming to the foreground always clears the survey reminder.
            SelfCompMobile.Instance.GetService<IReminderManager>().ClearSurveyReminder();
            var deviceMgr = SelfCompMobile.Instance.GetService<IDeviceManager>();
            var connectionStatus = deviceMgr.ConnectionStatus;
        }
    }
}
