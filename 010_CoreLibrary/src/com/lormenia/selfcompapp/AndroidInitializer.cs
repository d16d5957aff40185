/*
 * Android IPlatformInitializer that supplies the root path and asset URL, and registers the
 * platform service implementations with SelfCompMobile. It also picks a Branch manager from
 * configuration, queues the system scheduled jobs, and copies bundled assets to disk.
 * RegisterSystemScheduledJobs fetches IScheduledJobService from SelfCompMobile, so
 * InitializeServices must run first.
 */
using com.lormenia.selfcompapp.notificationmanagers;
using CoreLibrary.App;
using CoreLibrary.App.Branch;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Geolocation;
using CoreLibrary.App.NotificationManagers;
using CoreLibrary.Data;
using CoreLibrary.Scheduler;
using CoreLibrary.Sychronization;
using CoreLibrary.Sychronization.Http;
using System.IO;

namespace com.lormenia.selfcompapp
{
	class AndroidInitializer : IPlatformInitializer
	{
		private readonly string _rootPath;
		/// <summary>
		/// Serializes CopyAssetToPath calls on this instance, so concurrent copies cannot
		/// interleave their delete, create and write steps.
		/// </summary>
		private readonly object _lock = new object();

		public AndroidInitializer(string rootPath)
		{
			this._rootPath = rootPath;
		}

		public string GetRoot()
		{
			return this._rootPath;
		}

		public string GetAssetFolderUrl()
		{
			// The WebView URL prefix for files packaged in the APK assets folder.
			return "file:///android_asset/";
		}

		/// <summary>
		/// Each Provide call registers one implementation under the given service type on
		/// SelfCompMobile.Instance.
		/// </summary>
		public void InitializeServices()
		{
			SelfCompMobile.Instance.Provide<IHttpRequestProvider>(new DefaultHttpRequestProvider());
			SelfCompMobile.Instance.Provide<ISyncTaskService>(new SyncTaskService());
			SelfCompMobile.Instance.Provide<IDeviceManager>(new AndroidDeviceManager());
			SelfCompMobile.Instance.Provide<IScreenManager>(new AndroidScreenManager());
			SelfCompMobile.Instance.Provide<IFileManager>(new AndroidFileManager());
			SelfCompMobile.Instance.Provide<IScheduledJobService>(new ScheduledJobService());
			SelfCompMobile.Instance.Provide<MobileCacheManager>(new MobileCacheManager());
			SelfCompMobile.Instance.Provide<BaseStringService>(new AndroidStringService());
			SelfCompMobile.Instance.Provide<ISurveyAlarmManager>(new AndroidSurveyAlarmManager());
			SelfCompMobile.Instance.Provide<BaseGeolocationService>(new AndroidGeolocationService());
			SelfCompMobile.Instance.Provide<IScreenLockService>(new AndroidScreenLockService());
			SelfCompMobile.Instance.Provide<IReminderManager>(new AndroidReminderManager());
			SelfCompMobile.Instance.Provide<IAudioRecordNotificationManager>(new AndroidAudioRecordNotificationManager());
			SelfCompMobile.Instance.Provide<IDeepLinkNotificationManager>(new AndroidDeepLinkNotificationManager());
			SelfCompMobile.Instance.Provide<ISurveyAlarmManager>(new AndroidSurveyAlarmManager());
			SelfCompMobile.Instance.Provide<IHttpClientProvider>(new AndroidHttpClientProvider());
		}

		public void InitializeConfigurableServices()
		{
			// Registers EmptyBranchManager when ConfigService reports Branch disabled, and
			// AndroidBranchManager otherwise. Either way, an IBranchManager is available
			// afterwards.
			SelfCompMobile.Instance.Provide<IBranchManager>(!ConfigService.IsBranchEnabled()
			? new EmptyBranchManager()
			: new AndroidBranchManager());
		}

		public void RegisterSystemScheduledJobs()
		{
			SelfCompMobile.Instance.GetService<IScheduledJobService>().AddScheduledJob(ScheduledJobInfoFactory.CreateUploadAllRespondentDataJob());
			SelfCompMobile.Instance.GetService<IScheduledJobService>().AddScheduledJob(ScheduledJobInfoFactory.CreateUploadEventLogJob());
			SelfCompMobile.Instance.GetService<IScheduledJobService>().AddScheduledJob(ScheduledJobInfoFactory.CreateRespondentDeletionJob());
		}

		/// <summary>
		/// Copies the named asset into destinationFolder, creating the folder if needed and
		/// replacing any existing file. A non-null newFilename renames the copy; for example,
		/// ("a.db", "/x") writes /x/a.db.
		/// </summary>
		public void CopyAssetToPath(string assetName, string destinationFolder, string newFilename = null)
		{
			lock(_lock)
			{
				Directory.CreateDirectory(destinationFolder);

				string destinationName = Path.Combine(destinationFolder, newFilename == null ? assetName : newFilename);
				if (File.Exists(destinationName))
				{
					File.Delete(destinationName);
				}
				using (var file = File.Create(destinationName))
				{
					using (var stream = MainApplication.AppContext.Assets.Open(assetName))
					{
						stream.CopyTo(file);
					}
				}
			}
		}
	}
}
