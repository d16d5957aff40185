/*
 * Android Application subclass that runs start-up once per process. It stores the application
 * context, sets up console and event logging, initializes the SelfCompMobile core, and starts
 * Branch deep linking when enabled. It then registers network and lifecycle observers and
 * schedules the sync job. Branch session results are forwarded to callbacks that screens set and
 * clear through static methods. Static properties expose the context, the failure flag and the
 * network manager.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using BranchXamarinSDK;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Branch;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using CoreLibrary.Utils;
using System.Collections.Generic;

namespace com.lormenia.selfcompapp
{
	[Application(Name = "com.lormenia.selfcompapp.MainApplication")]
	public class MainApplication : Application, IBranchSessionInterface
	{
		private static Context _context;
		/// <summary>
		/// Set when SelfCompMobileInitializer.Initialize returns false. While set, the lifecycle
		/// log lines in OnCreate are skipped.
		/// </summary>
		private static bool _initializatinFailed;
		private static System.Action<Dictionary<string, object>> _onBranchSuccessCallback;
		private static System.Action _onBranchErrorCallback;
		private static NetworkManager _networkManager;

		public static bool InitializationFailed
		{
			get { return _initializatinFailed; }
		}

		public static Context AppContext { get { return _context; } }
		public static NetworkManager NetworkManager { get { return _networkManager; } }

		public MainApplication(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();

			// _context is assigned only inside this block, so the start-up steps run once even if
			// OnCreate is called again. The context is set first because later steps read
			// AppContext.
			if (_context == null)
			{
				// MUST BE HERE!
				_context = ApplicationContext;

				ConsoleLogger.Initialize(new AndroidLogger());
				EventLogger.Initialize(utils.AndroidUtils.ParentFileDirectory());

				MobileUtils.FixCertificateIssue();

				// MUST INIT SelfCompMobile early here due to other objects need the lib (e.g Branch deep link intialized in OnCreate)
				_initializatinFailed = !SelfCompMobileInitializer.Initialize();

				// Branch starts only when the registered manager reports deep links enabled. This
				// instance is passed as the session interface, so results arrive in
				// InitSessionComplete and SessionRequestError.
				if (SelfCompMobile.Instance.GetService<IBranchManager>().IsBranchDeepLinkEnabled())
				{
					// CFM-9136 Set default app install referrer value
					// we need to make this call, otherwise campaign referrer value won't be valid after app update
					BranchAndroid.GetAutoInstance(_context);

					// Branch init
					BranchAndroid.Init(this, ConfigService.Brand.DeepLinkBranchKey, this as IBranchSessionInterface);
				}
				RegisterNetworkManager();
				AndroidX.Lifecycle.ProcessLifecycleOwner.Get().Lifecycle.AddObserver(new LifecycleObserver());

				services.SyncJobService.ScheduleSyncJobService(AppContext);

				if (!_initializatinFailed)
				{
					ConsoleLogger.LifeCycle(this, "SelfCompMobile Core initialized");
				}
			}

			if (!_initializatinFailed)
			{
				ConsoleLogger.LifeCycle(this, "OnCreate");
			}
		}

		/// <summary>
		/// Only one pair of callbacks is held. A new registration replaces the previous pair, and
		/// errorCallback defaults to null.
		/// </summary>
		public static void RegisterBranchCallback(System.Action<Dictionary<string, object>> successCallback, System.Action errorCallback = null)
		{
			_onBranchSuccessCallback = successCallback;
			_onBranchErrorCallback = errorCallback;
		}

		public static void UnRegisterBranchCallback()
		{
			_onBranchSuccessCallback = null;
			_onBranchErrorCallback = null;
		}

		/// <summary>
		/// Session data first updates the survey device variables. It then reaches the success
		/// callback only if one is registered and IsDeepLinkClicked reports a click.
		/// </summary>
		public void InitSessionComplete(Dictionary<string, object> branchData)
		{
			if (!SelfCompMobile.Instance.GetService<IBranchManager>().IsBranchDeepLinkEnabled())
			{
				return;
			}

			AndroidBranchManager branchManager = (AndroidBranchManager)SelfCompMobile.Instance.GetService<IBranchManager>();
			branchManager.SetSurveyDeviceVariables(branchData);

			if (_onBranchSuccessCallback != null)
			{
				if (branchManager.IsDeepLinkClicked(branchData))
				{
					_onBranchSuccessCallback(branchData);
				}
			}
		}

		public void SessionRequestError(BranchError error)
		{
			SelfCompMobile.Instance.GetService<IBranchManager>().LogBranchError(error);

			if (_onBranchErrorCallback != null)
				_onBranchErrorCallback();
		}

		/// <summary>
		/// The same NetworkManager instance receives the connectivity callbacks and is exposed
		/// through the static NetworkManager property.
		/// </summary>
		private void RegisterNetworkManager()
		{
			_networkManager = new NetworkManager();

			ConnectivityManager cm = (ConnectivityManager)_context.GetSystemService(ConnectivityService);
			// On Android N and later, the default-network callback is used. Older versions
			// register a request for networks with internet capability.
			if (utils.AndroidUtils.CheckSupports(BuildVersionCodes.N))
			{
				cm.RegisterDefaultNetworkCallback(_networkManager);
			}
			else
			{
				// for API 23-24, this will register a default callback
				NetworkRequest request = new NetworkRequest.Builder()
				   .AddCapability(NetCapability.Internet)
				   .Build();

				cm.RegisterNetworkCallback(request, _networkManager);
			}
		}
	}

	/// <summary>
	/// Passes process-wide lifecycle events to LifecycleService: OnStop means the app went to the
	/// background, and OnStart means it came to the foreground. Java.Interop.Export exposes these
	/// methods to Java so the lifecycle library can call them.
	/// </summary>
	class LifecycleObserver : Java.Lang.Object, AndroidX.Lifecycle.ILifecycleObserver
	{
		[Java.Interop.Export]
		[AndroidX.Lifecycle.Lifecycle.Event.OnStop]
		public void OnAppBackgrounded()
		{
			ConsoleLogger.LifeCycle(this, "OnAppEnterBackground");
			LifecycleService.Instance.TriggerAppEnterBackground();
		}

		[Java.Interop.Export]
		[AndroidX.Lifecycle.Lifecycle.Event.OnStart]
		public void OnAppForegrounded()
		{
			ConsoleLogger.LifeCycle(this, "OnAppEnterForeground");
			LifecycleService.Instance.TriggerAppEnterForeground();
		}
	}
}
