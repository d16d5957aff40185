/*
 * Android IDeviceManager that reports the device id, OS and model, app version, connectivity,
 * storage encryption, background state, brand configuration and advertising id. The device id is
 * read from the DevicePref table. When it is empty, an id is generated once and saved, so later
 * reads return the saved value. The advertising id is fetched on an AsyncTask and waited on for at
 * most five seconds. Failures are logged and produce an empty id.
 */
using Android.Net;
using Android.OS;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using Java.Util.Concurrent;

namespace com.lormenia.selfcompapp
{
	public class AndroidDeviceManager : IDeviceManager
	{
		public string DeviceId
		{
			get
			{
				var devicePrefDataManager = new DevicePrefDataManager();

				// The empty string is the default passed to GetPref. The length check below treats
				// an empty value as "no id stored yet".
				var deviceId = devicePrefDataManager.GetPref("devprefkeys_deviceId_2", "").Value;

				// When the value is empty, an id is generated from the application context and
				// saved under the same key.
				if (deviceId.Length == 0)
				{
					deviceId = DeviceIdentifierProvider.GetDeviceId(MainApplication.AppContext);
					devicePrefDataManager.SetPref(new CoreLibrary.Data.Model.DevicePref
					{
						Key = "devprefkeys_deviceId_2",
						Value = deviceId
					});
				}

				return deviceId;
			}
		}

		public string OS { get { return Build.VERSION.Release; } }

		public string Model { get { return Build.Model; } }

		public Lormenia.Capi.Mobile.Common.CommonConstants.PlatformType PlatformType
		{
			get { return Lormenia.Capi.Mobile.Common.CommonConstants.PlatformType.Android; }
		}

		public string AppVersion
		{
			// Reads the versionName from the package info of this app's own package.
			get { return MainApplication.AppContext.PackageManager.GetPackageInfo(MainApplication.AppContext.PackageName, 0).VersionName; }
		}

		public ConnectionInfo ConnectionStatus
		{
			get { return NetworkManager.Current(); }
		}

		public bool IsEncrypted
		{
			// True only when DevicePolicyManager reports the storage encryption status as Active;
			// any other status gives false.
			get { return ((Android.App.Admin.DevicePolicyManager)MainApplication.AppContext.GetSystemService(Android.Content.Context.DevicePolicyService)).StorageEncryptionStatus.Equals(Android.App.Admin.EncryptionStatus.Active); }
		}

		public bool IsCCLSupproted { get { return true; } }

		public bool IsAppInBackground { get { return LifecycleService.IsAppInBackground; } }

		public string AppName { get { return ConfigService.Config.Android.AppName; } }

		public string AppBrandId { get { return ConfigService.Config.Id; } }

		public AdvertisingIdInfo AdvertisingIdInfo
		{
			get
			{
				var advertisingId = string.Empty;
				var isLimitAdTrackingEnabled = false;

				// A null result, from a timeout or a failure, leaves the defaults in place: an
				// empty id and limit-ad-tracking set to false.
				var advertisingIdClientInfo = this.GetAdIdClientInfo();

				if (advertisingIdClientInfo != null)
				{
					if (!string.IsNullOrEmpty(advertisingIdClientInfo.Id))
					{
						advertisingId = advertisingIdClientInfo.Id;
						CoreLibrary.App.Logging.EventLogger.AppInfo("Google Advertising Id: " + advertisingId);
					}
					else
					{
						CoreLibrary.App.Logging.EventLogger.AppInfo("Failed to retrieve Google Advertising Id");
					}
					isLimitAdTrackingEnabled = advertisingIdClientInfo.IsLimitAdTrackingEnabled;
					CoreLibrary.App.Logging.EventLogger.AppInfo(string.Format("Google IsLimitAdTrackingEnabled: {0}", isLimitAdTrackingEnabled));
				}

				return new AdvertisingIdInfo()
				{
					Gaid = advertisingId,
					IsLimitAdTrackingEnabled = isLimitAdTrackingEnabled
				};
			}
		}

		private Google.Ads.Identifier.AdvertisingIdClient.Info GetAdIdClientInfo()
		{
			Google.Ads.Identifier.AdvertisingIdClient.Info adInfo = null;

			try
			{
				var adInfoTask = new AdvertisingIdInfoTask();

				adInfoTask.Execute();

				// Blocks the calling thread for up to 5 seconds. A timeout or task failure throws,
				// is logged below, and leaves adInfo null.
				adInfo = (Google.Ads.Identifier.AdvertisingIdClient.Info)adInfoTask.Get(5, TimeUnit.Seconds);
			}
			catch (System.Exception ex)
			{
				EventLogger.AppError("Failed to get the AdvertisingIdClient.Info", ex, false);
			}
			return adInfo;
		}

		/// <summary>
		/// Runs the blocking Google Play advertising-id lookup on a background thread. Any Java
		/// exception is logged and returned as a null result.
		/// </summary>
		class AdvertisingIdInfoTask : AsyncTask
		{
			protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
			{
				Google.Ads.Identifier.AdvertisingIdClient.Info info = null;

				try
				{
					info = Google.Ads.Identifier.AdvertisingIdClient.GetAdvertisingIdInfo(MainApplication.AppContext);
				}
				catch (Java.Lang.Exception ex)
				{
					EventLogger.AppError("Task failed to retrieve AdvertisingIdClient.Info", ex, false);
				}
				return info;
			}
		}
	}
}
