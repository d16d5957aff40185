using Android.Content;
using Android.App;
using System;

namespace com.lormenia.selfcompapp.notificationmanagers
{
    /// <summary>
    /// Wraps AlarmManager. Alarms of one kind share a request code, so their intents must differ by
    /// category or they overwrite one another.
    /// </summary>
    public static class AlarmFactory
    {
        public static void RegisterAlarm(Intent intent, AlarmRequestCode alarmRequestCode, Int64 millisFromNow)
        {
            // may throw Java.Lang.IllegalArgumentException, if the request code is indistinct from an existing alarm intent, when using Flag.UpdateCurrent. We could use FLAG_CANCEL_CURRENT instead and manage the unregistering/deletion flagging explicitly through code.
            var alarmIntent = PendingIntent.GetBroadcast(MainApplication.AppContext, (int)alarmRequestCode, intent, PendingIntentFlags.UpdateCurrent);

            // The elapsed clock keeps counting through sleep but restarts at boot, which is why
            // the boot job registers alarms again.
            var triggerTime = Android.OS.SystemClock.ElapsedRealtime() + millisFromNow; // The elapsed real time is recommended for most cases. Note, however, that this can only trigger after each booting session.

            var alarmManager = (AlarmManager)MainApplication.AppContext.GetSystemService(Context.AlarmService);
            // Set gives an inexact single trigger that wakes the device.
            alarmManager.Set(AlarmType.ElapsedRealtimeWakeup, triggerTime, alarmIntent);
        }

        public static void RegisterRepeatingAlarmForDaily(Intent intent, AlarmRequestCode alarmRequestCode, Java.Util.Calendar calendar)
        {
            // 24 * 60 * 60 * 1000 = 86400000 ms; the long suffix is what stops the monthly product
            // from overflowing int.
            RegisterRepeatingAlarm(intent, alarmRequestCode, calendar, 24 * 60 * 60 * 1000L);
        }

        public static void RegisterRepeatingAlarmForWeekly(Intent intent, AlarmRequestCode alarmRequestCode, Java.Util.Calendar calendar)
        {
            RegisterRepeatingAlarm(intent, alarmRequestCode, calendar, 7 * 24 * 60 * 60 * 1000L);
        }

        public static void RegisterRepeatingAlarmForMonthly(Intent intent, AlarmRequestCode alarmRequestCode, Java.Util.Calendar calendar)
        {
            RegisterRepeatingAlarm(intent, alarmRequestCode, calendar, 30 * 24 * 60 * 60 * 1000L);
        }

        /// <summary>
        /// RTC uses wall-clock time, so the calendar's TimeInMillis is the absolute first trigger.
        /// </summary>
        static void RegisterRepeatingAlarm(Intent intent, AlarmRequestCode alarmRequestCode, Java.Util.Calendar calendar, Int64 interval)
        {
            // may throw Java.Lang.IllegalArgumentException, if the request code is indistinct from an existing alarm intent, when using Flag.UpdateCurrent. We could use FLAG_CANCEL_CURRENT instead and manage the unregistering/deletion flagging explicitly through code.
            var alarmIntent = PendingIntent.GetBroadcast(MainApplication.AppContext, (int)alarmRequestCode, intent, PendingIntentFlags.UpdateCurrent);

            var alarmManager = (AlarmManager)MainApplication.AppContext.GetSystemService(Context.AlarmService);

            var triggerTime = calendar.TimeInMillis;
            alarmManager.SetRepeating(AlarmType.RtcWakeup, triggerTime, interval, alarmIntent);
        }

        public static void UnregisterAlarm(Intent intent, AlarmRequestCode alarmRequestCode)
        {
            // The PendingIntent to cancel is rebuilt with the same request code, component and
            // categories that were used to register it.
            var alarmIntent = PendingIntent.GetBroadcast(MainApplication.AppContext, (int)alarmRequestCode, intent, PendingIntentFlags.UpdateCurrent);

            var alarmManager = (AlarmManager)MainApplication.AppContext.GetSystemService(Context.AlarmService);

            alarmManager.Cancel(alarmIntent);
        }
    }
}
