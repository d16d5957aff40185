/*
 * Re-creates the stored alarms after the device restarts, since AlarmManager keeps no alarms
 * across a reboot.
 */
using Android.Content;
using com.lormenia.selfcompapp.services;

namespace com.lormenia.selfcompapp.receivers
{
    [BroadcastReceiver(Name = "com.lormenia.selfcompapp.receivers.BootReceiver")]
    [Android.App.IntentFilter(new[] { Intent.ActionBootCompleted })]
    public class BootReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // The action is checked again because a receiver's OnReceive can be reached by Intents
            // that do not match its filter.
            if ("android.intent.action.BOOT_COMPLETED".Equals(intent.Action))
            {
                // The empty Intent carries no data; the service reads everything it needs from the
                // database.
                ScheduleSurveyAlarmJobIntentService.EnqueueWork(context, new Intent());
            }
        }

    }
}
