/*
 * Keeps the registered activity's window awake through the KeepScreenOn flag, remembering a
 * forced-on request so that a non-forced SetScreenOff cannot clear it until SetScreenOff(true) is
 * called.
 */
using Android.App;
using Android.Views;
using CoreLibrary.App;

namespace com.lormenia.selfcompapp
{
    public class AndroidScreenLockService : IScreenLockService
    {
        private Activity _activity;
        private bool _screenForcedOn = false;

        public void RegisterSender(object sender)
        {
            if (sender is Activity)
            {
                _activity = (Activity)sender;
                // If screen-on was forced before this activity registered, the flag is applied to
                // the new window.
                if (_screenForcedOn)
                {
                    SetScreenOn(false);
                }
            }
        }

        public void UnregisterSender()
        {
            // Requires a registered activity; clears the flag whatever the forced state.
            _activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            _activity = null;
        }

        public void SetScreenOff(bool force)
        {
            if (force)
            {
                _screenForcedOn = false;
            }

            if (!_screenForcedOn && _activity != null)
            {
                _activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        public void SetScreenOn(bool force)
        {
            if (force)
            {
                _screenForcedOn = true;
            }

            // With no activity registered, only the forced state is recorded.
            if (_activity != null)
            {
                _activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
        }
    }
}
