/*
 * Supplies device details for the survey engine's device variables: the OS name, battery
 * percentage, advertising id with its tracking-limit flag, and a human-readable device name. Each
 * value is read from platform services on request and is not cached. The device name is taken from
 * the first non-empty entry in an ordered list of settings keys.
 */
using System;
using Android.App;
using Android.Content;
using CoreLibrary.App;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Android.Provider;
using SelfCompApp.Core;

using AdvertisingInfo = CoreLibrary.App.AdvertisingIdInfo;

namespace com.lormenia.selfcompapp.surveyengine
{
    public class AndroidDeviceInfoProvider : BaseDeviceInfoProvider
    {
        public override string GetCapiDeviceOs() => "Android";

        public override int GetCapiBatteryLevel()
        {
            const string batteryChangedAction = "android.intent.action.BATTERY_CHANGED";
            var batteryLevelFilter = new IntentFilter(batteryChangedAction);
            // Registering a null receiver for the sticky battery broadcast returns its last intent
            // without subscribing to updates.
            var batteryChangedIntent = Application.Context.RegisterReceiver(null, batteryLevelFilter);
            int level = batteryChangedIntent.GetIntExtra("level", -1);
            int scale = batteryChangedIntent.GetIntExtra("scale", -1);
            // Example: level 45 and scale 50 give floor(4500 / 50) = 90. If both extras are
            // missing, -1 / -1 gives 100.
            return (int)Math.Floor(level * 100d / scale);
        }

        public override IDeviceAdvertisingInfo GetAdvertisingInfo()
        {
            AdvertisingInfo advertisingIdInfo =
                SelfCompMobile.Instance.GetService<IDeviceManager>().AdvertisingIdInfo;

            // An unknown tracking-limit state is reported as not limited.
            return new DeviceAdvertisingInfo(advertisingIdInfo.Gaid, advertisingIdInfo.IsLimitAdTrackingEnabled ?? false);
        }

        /// <summary>
        /// Tries four settings keys in order and stops at the first non-empty value; if all are
        /// empty, the last lookup's result (null or empty) is returned.
        /// </summary>
        public override string GetDeviceName()
        {
            // bluetooth_name contains friendly device name
            var deviceName = Settings.Secure.GetString(Application.Context.ContentResolver, "bluetooth_name");
            if (string.IsNullOrEmpty(deviceName))
            {
                // some devices provides friendly device name in this prop, example Doogee x70
                // https://github.com/reactnativecommunity/react-native-webrtc/issues/533#issuecomment-526418466 (hat tip)
                // https://developer.android.com/reference/android/provider/Settings.System#DEVICE_NAME
                deviceName = Settings.System.GetString(Application.Context.ContentResolver, "device_name");
            }
            // some devices keep bluetooth_name in system settings instead
            if (string.IsNullOrEmpty(deviceName))
            {
                deviceName = Settings.System.GetString(Application.Context.ContentResolver, "bluetooth_name");
            }
            // lock_screen_owner_info sometimes contains friendly device name
            if (string.IsNullOrEmpty(deviceName))
            {
                deviceName = Settings.Secure.GetString(Application.Context.ContentResolver, "lock_screen_owner_info");
            }
            return deviceName;
        }
    }
}
