/*
 * Builds a device identifier. On Android 8.0 (O) and later it Base64-encodes the UTF-8 bytes of
 * the Android ID. On older versions it encodes a MAC-based value instead. When WifiInfo reports
 * the placeholder constant, the MAC is read from the wlan0 interface first and then from the sysfs
 * address file. Found addresses get a "WIFI-" prefix. Otherwise the result is "INVALID-" plus a
 * random GUID, so the MAC path does not return an empty string.
 */
using System;
using Android.Content;
using Android.Net.Wifi;
using Lormenia.Capi.Mobile.Common;
using CoreLibrary.App.Logging;
using Java.Net;
using Java.Util;
using System.Text;

namespace com.lormenia.selfcompapp.utils {
	public static class DeviceIdentifierProvider {

		private const String FileAddressMac = "/sys/class/net/wlan0/address";
		private const String MarshmallowMacAddress = "02:00:00:00:00:00";

		public static string GetDeviceId(Context context) {
			if(AndroidUtils.CheckSupports(Android.OS.BuildVersionCodes.O)) {
				string id = GetAndroidId(context);
				return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(id));
			} else {
				string macAddress = GetMacAddress(context);
				if(macAddress.Length > 0) {
					return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(macAddress));
				}
				return "";
			}
		}

		private static string GetAndroidId(Context context) {
			string id = Android.Provider.Settings.Secure.GetString(context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
			// A null Android ID is replaced by a new random GUID, so the result then differs on
			// every call.
			if(id == null) id = System.Guid.NewGuid().ToString();
			return id;
		}

		[System.Obsolete("Due to permission required, skipping getting phone chip ID. Instead always use MAC Address")]
		private static string GetPhoneChipId(Context context) {
			Android.Telephony.TelephonyManager tm = (Android.Telephony.TelephonyManager)context.GetSystemService(Context.TelephonyService);
			if(tm != null && tm.DeviceId != null) {
				if(tm.DeviceId.Equals("000000000000000", System.StringComparison.InvariantCultureIgnoreCase)) { //can occur on emulator
					return "EMULATOR-" + System.Guid.NewGuid().ToString();
				} else {
					return "PHONE-" + tm.DeviceId;
				}
			}
			return "";
		}

		private static string GetMacAddress(Context context) {
			WifiManager manager = (WifiManager)context.GetSystemService(Context.WifiService);
			WifiInfo info = manager.ConnectionInfo;
			if(MarshmallowMacAddress.Equals(info.MacAddress)) { //MAC Address is disabled after Marshmallow
				string macAddress = "";
				try {
					// An exception in either fallback is logged and leads to the INVALID- value.
					macAddress = GetMacAddressByInterface();
					if(macAddress.Length > 0) {
						return "WIFI-" + macAddress;
					}
					macAddress = GetMacAddressByFile(manager);
					if(macAddress.Length > 0) {
						return "WIFI-" + macAddress;
					}
				} catch(System.Exception ex) {
					ConsoleLogger.Error("Failed to get mac address", ex);
				}
			} else if(info.MacAddress != null) {
				return "WIFI-" + info.MacAddress;
			}
			// Reached when both fallbacks return empty or throw, or when WifiInfo reports no
			// address at all.
			return "INVALID-" + System.Guid.NewGuid().ToString();
		}

		private static string GetMacAddressByInterface() {
			try {
				System.Collections.IEnumerable list = (System.Collections.IEnumerable)Collections.List(NetworkInterface.NetworkInterfaces);
				foreach(NetworkInterface nif in list) {
					if(nif.Name.Equals("wlan0", System.StringComparison.InvariantCultureIgnoreCase)) {
						byte[] macBytes = nif.GetHardwareAddress();
						if(macBytes == null) {
							return "";
						}
						StringBuilder result = new StringBuilder();
						foreach(byte b in macBytes) {
							// Each byte becomes two lowercase hex digits and a colon. For example,
							// {0x0a, 0x1b} gives "0a:1b:", and removing the trailing colon leaves
							// "0a:1b".
							result.Append(System.String.Format("{0:x2}:", b));
						}
						if(result.Length > 0) {
							result.Remove(result.Length - 1, 1);
						}
						return result.ToString();
					}
				}
			} catch(System.Exception ex) {
				ConsoleLogger.Error("Failed to get mac address by interface", ex);
			}
			// Also returned when no interface is named wlan0, so the caller moves on to the file.
			return "";
		}

		private static string GetMacAddressByFile(WifiManager wifiManager) {
			// Wi-Fi is switched on for the read and then set back. It stays on only if the
			// recorded state was Enabled.
			Android.Net.WifiState wifiState = wifiManager.WifiState;
			wifiManager.SetWifiEnabled(true);
			if(!System.IO.File.Exists(FileAddressMac)) {
				return "";
			}
			StringBuilder fileData = new StringBuilder();
			using(System.IO.FileStream stream = System.IO.File.OpenRead(FileAddressMac)) {
				for(int i = 0; i < stream.Length; i++) {
					int readByte = stream.ReadByte();
					// Zero bytes are dropped, and Trim later strips surrounding whitespace such as
					// a line break.
					if(readByte > 0) {
						fileData.Append((char)readByte);
					}
				}
			}
			string macAddress = fileData.ToString().Trim();
			bool enableWifi = Android.Net.WifiState.Enabled == wifiState;
			wifiManager.SetWifiEnabled(enableWifi);
			return macAddress;
		}
	}
}
