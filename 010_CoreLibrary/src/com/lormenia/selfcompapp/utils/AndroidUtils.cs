/*
 * Static Android helpers for activities and fragments: switching activities with paired enter and
 * exit animations, tinting drawables and looking up colors, checking features, SDK level and
 * permissions, showing dialogs and toasts, converting dp to pixels, and opening store, web and
 * email targets. Button labels and failure messages come from the string service reached through
 * SelfCompMobile.Instance. When no app can handle a request, the store, URL and email helpers show
 * an alert instead, and that alert casts the Context to Activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.Content;
using Uri = Android.Net.Uri;
using CoreLibrary.App;
using CoreLibrary.Data;
using CoreLibrary.Utils;
using AndroidX.Browser.CustomTabs;

namespace com.lormenia.selfcompapp.utils {
	public static class AndroidUtils {
		private const int StoreOpenFailedStringId = Resource.String.store_open_failed;
		private const int UrlOpenFailedStringId = Resource.String.url_open_failed;

		public static void HideTitleBar (Activity activity) {
			// Android rejects window feature requests once the content view is set, so this must
			// run before that.
			activity.RequestWindowFeature (WindowFeatures.NoTitle);
		}

		public static void HideKeyboard (EditText editText) {
			// WindowToken is null while the view is not attached to a window, so a detached or
			// missing field is skipped silently.
			if (editText != null && editText.WindowToken != null) {
				((InputMethodManager)Application.Context.GetSystemService (Context.InputMethodService))
				.HideSoftInputFromWindow (editText.WindowToken, 0);
			}
		}

		public static void StartNewActivityWithClearBackStack (Activity fromActivity, Type toActivity, Bundle bundle, Animate transition = 0) {
			Intent intent = new Intent(fromActivity, toActivity);
			if (bundle != null) intent.PutExtras (bundle);
			// NewTask with ClearTask empties the current task, so the target becomes its only
			// activity and Back cannot return to earlier screens.
			intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
			// A transition of 0, the default, keeps the system animation. Any other value picks
			// the enter and exit pair from the two lookup methods below.
			if (transition != 0) fromActivity.OverridePendingTransition (GetEnterTransition (transition), GetExitTransition (transition));
			fromActivity.StartActivity (intent);
			fromActivity.Finish();
		}

		public static void StartConsoleActivityWithClearBackStack (Activity fromActivity){
			StartNewActivityWithClearBackStack(fromActivity, typeof(activities.ConsoleActivity), null, Animate.FadeIn);
		}

		/// <summary>
		/// Unlike the clear-back-stack variant, this keeps the back stack. The source activity is
		/// finished only when closeFromActivity is true, which is the default.
		/// </summary>
		public static void StartNewActivity (Activity fromActivity, Type toActivity, Bundle bundle, Animate transition = 0, bool closeFromActivity = true) {
			Intent intent = new Intent(fromActivity, toActivity);
			if (bundle != null) intent.PutExtras (bundle);   
			fromActivity.StartActivity (intent);
			if (transition != 0) fromActivity.OverridePendingTransition (GetEnterTransition (transition), GetExitTransition (transition));
			if(closeFromActivity) fromActivity.Finish();
		}

		public static void StartNewActivity (Activity fromActivity, Type toActivity, Animate transition = 0, bool closeFromActivity = true) {
			StartNewActivity(fromActivity, toActivity, null, transition, closeFromActivity);
		}

		/// <summary>
		/// Puts the host, project id and token (empty by default) into string extras. It then opens
		/// DeepLinkActivity with a fade and finishes the caller.
		/// </summary>
		public static void StartDeepLinkActivity(Activity fromActivity, String serverHost, string projectId, string selfCompletionToken = ""){
			Bundle bundle = new Bundle();
			bundle.PutString("server", serverHost);
			bundle.PutString("selfcompletetoken", selfCompletionToken);
			bundle.PutString("projectid", projectId);
			StartNewActivity(fromActivity, typeof(activities.DeepLinkActivity), bundle, Animate.FadeIn);
		}

		/// <summary>
		/// Values without a case map to 0, which OverridePendingTransition treats as no animation.
		/// </summary>
		internal static int GetEnterTransition (Animate transition) {
			switch(transition) {
				case Animate.RightSlideIn:
					return Resource.Animation.slide_in_right;
				case Animate.LeftSlideIn:
					return Resource.Animation.slide_in_left;
				case Animate.FadeIn:
					return Resource.Animation.fade_in;
				default: 
					return 0;
			}
		}

		/// <summary>
		/// Each slide-in pairs with the slide-out on the same side, and fade in pairs with fade
		/// out.
		/// </summary>
		internal static int GetExitTransition (Animate transition) {
			switch(transition) {
				case Animate.RightSlideIn:
					return Resource.Animation.slide_out_right;
				case Animate.LeftSlideIn:
					return Resource.Animation.slide_out_left;
				case Animate.FadeIn:
					return Resource.Animation.fade_out;
				default: 
					return 0;
			}
		}

		/// <summary>
		/// Mutate gives this drawable its own state, so the filter does not tint other drawables
		/// loaded from the same resource. Multiply scales the colors by the tint and keeps the
		/// shading.
		/// </summary>
		public static void ApplyColorOverlay (Drawable drawable, int resId) {
			drawable.Mutate().SetColorFilter (GetColor (resId), PorterDuff.Mode.Multiply);
		}

		public static void ApplyColorOverlay (Drawable drawable, Android.Graphics.Color color) {
			drawable.Mutate().SetColorFilter (color, PorterDuff.Mode.Multiply);
		}

		/// <summary>
		/// SrcAtop paints the color over every visible pixel, keeping only the drawable's shape and
		/// alpha.
		/// </summary>
		public static void ApplyColorOverlaySrcAtop (Drawable drawable, Android.Graphics.Color color) {
			drawable.Mutate().SetColorFilter (color, PorterDuff.Mode.SrcAtop);
		}

		public static void ApplyColorOverlay (Drawable drawable, string colorHexString) {
			drawable.Mutate().SetColorFilter (GetColor (colorHexString), PorterDuff.Mode.Multiply);
		}

		public static void ApplyColorOverlaySrcAtop (Drawable drawable, string colorHexString) {
			drawable.Mutate().SetColorFilter (GetColor(colorHexString), PorterDuff.Mode.SrcAtop);
		}

		//convert hex color string to android color
		public static Color GetColor (string colorHexString) {
			// A '#' is prepended, so "336699" becomes "#336699". ParseColor throws on text it
			// cannot parse.
			return Color.ParseColor(string.Format("#{0}", colorHexString));
		}
		//convert hex color string to android colordrawable
		public static ColorDrawable GetColorDrawable (string colorHexString) {
			return new ColorDrawable(Color.ParseColor(string.Format("#{0}", colorHexString)));
		}

		public static ColorDrawable GetColorDrawable (int id) {
			return new ColorDrawable(new Color(ContextCompat.GetColor(MainApplication.AppContext, id)));
		}

		public static Color GetColor (int id) {
			return new Color(ContextCompat.GetColor(MainApplication.AppContext, id));
		}

		/// <summary>
		/// Stops at the first missing feature and returns false. An empty list yields true.
		/// </summary>
		public static bool HasFeature (List<string> features) {
			foreach(string f in features) {
				bool res = HasFeature(f);
				if (!res) return false;
			}
			return true;
		}

		public static bool HasFeature (string feature) {
			return MainApplication.AppContext.PackageManager.HasSystemFeature(feature);
		}

		/// <summary>
		/// For example, O on an Android 9 device returns true.
		/// </summary>
		public static bool CheckSupports (BuildVersionCodes version) {
			return Build.VERSION.SdkInt >= version;
		}

		public static void ShowAlert (Activity activity, string message) {
			ShowAlert(activity, message, "");
		}

		public static void ShowAlert (Activity activity, string message, string contentDescription) {
			ShowAlert(activity, message, contentDescription, (sender, e) => { });
		}

		public static void ShowAlert (Activity activity, string message, string contentDescription, EventHandler<Android.Content.DialogClickEventArgs> okEvent) {
			AlertDialog ad = new AlertDialog.Builder(activity)
					.SetMessage(message)
					.SetPositiveButton(SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.ok), okEvent)
					.Show();
			// GetButton returns a button only after the dialog is shown, so the content
			// description must be set after Show().
			ad.GetButton((int)DialogButtonType.Positive).ContentDescription = contentDescription;
		}

		/// <summary>
		/// The dialog cannot be cancelled and has no button, and the caller gets no reference to
		/// it, so nothing can close it.
		/// </summary>
		public static void ShowBlockedAlert (Activity activity, string message) {
			new AlertDialog.Builder(activity)
				.SetMessage(message)
				.SetCancelable(false) //prevents dialog from closing by pressing back button
				.Show();
		}

		/// <summary>
		/// Returns the dialog so the caller can also dismiss it in code.
		/// </summary>
		public static AlertDialog ShowBlockedAlert(Activity activity, string message, EventHandler<Android.Content.DialogClickEventArgs> okEvent) {
			return new AlertDialog.Builder(activity)
				.SetMessage(message)
				.SetCancelable(false) //prevents dialog from closing by pressing back button
				.SetPositiveButton(SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.ok), okEvent)
				.Show();
		}

		public static void ShowAlert (Activity activity, string message, EventHandler<Android.Content.DialogClickEventArgs> okEvent) {
			new AlertDialog.Builder(activity)
					.SetMessage(message)
					.SetPositiveButton(SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.ok), okEvent)
					.Show();
		}
		
		public static void ShowToast (Activity activity, string message) {
			Toast toast = Toast.MakeText(activity, message, ToastLength.Short);
			toast.Show();
		}

		public static void ShowToastNotImplemented (Fragment fragment) {
			ShowToastNotImplemented(fragment.Activity);
		}

		public static void ShowToastNotImplemented (Activity activity) {
			Toast toast = Toast.MakeText(activity, "Not implemented yet", ToastLength.Short);
			toast.Show();
		}

		public static void ShowToastLong(Activity activity, string message) {
			Toast toast = Toast.MakeText(activity, message, ToastLength.Long);
			toast.Show();
		}

		/// <summary>
		/// The cast truncates: 10 dp at density 2.75 gives 27.5, returned as 27.
		/// </summary>
		public static int DpToPixel (Context context, int dp) {
			return (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, (float)dp, context.Resources.DisplayMetrics);
		}

		/// <summary>
		/// There is no rounding, so 10 dp at density 2.75 returns 27.5.
		/// </summary>
		public static float DpToPixel (Context context, float dp) {
			return dp * context.Resources.DisplayMetrics.Density;
		}

		public static void OpenGooglePlayStore (Context context) {
			string appPackageName = context.PackageName;
			try {
				context.StartActivity(new Intent(Intent.ActionView, Uri.Parse("market://details?id=" + appPackageName)));
			} catch (ActivityNotFoundException) {
				try {
					// With no store app, this falls back to a web address. If nothing handles that
					// either, the alert needs context to be an Activity.
					context.StartActivity(new Intent(Intent.ActionView, Uri.Parse("http://survey-app.example")));
				} catch (ActivityNotFoundException) {
					ShowAlert((Activity)context, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(StoreOpenFailedStringId));
				}
			}
		}

		public static void RequestPermission(Fragment fragment, int requestCode, string permission) {
			// A permission that is already granted triggers no request, so no permission result
			// arrives for it.
			if(fragment.Activity.CheckSelfPermission(permission) == Permission.Denied) {
				fragment.RequestPermissions(new String[]{permission}, requestCode);
			}
		}

		/// <summary>
		/// Requests every listed permission, even ones already granted.
		/// </summary>
		public static void RequestPermission(Fragment fragment, int requestCode, params String[] permissions) {
			fragment.RequestPermissions(permissions, requestCode);
		}

		public static bool CheckPermission(Fragment fragment, string permission) {
			return fragment.Activity.CheckSelfPermission(permission) == Permission.Granted;
		}

		public static void OpenUrlInCustomTabsWithFallback(Context context, FragmentManager fragmentManager, String url) {
			if(!MobileUtils.CheckValidHttpUrlScheme(url)) {
				ShowAlert((Activity)context, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(UrlOpenFailedStringId));
				return;
			}
			// A Custom Tabs provider is preferred. Without one, the page opens in a
			// DialogWebViewFragment, and with no fragment manager, only the alert is left.
			if(CustomTabsHelper.GetPackageNameToUse(context) != null) {
				CustomTabsIntent customTabsIntent = new CustomTabsIntent.Builder().Build();
				CustomTabsHelper.AddKeepAliveExtra(context, customTabsIntent.Intent);
				customTabsIntent.LaunchUrl(context, Uri.Parse(url));
			} else if(fragmentManager != null) {
				DialogWebViewFragment fragment = new DialogWebViewFragment(url);
				fragment.Show(fragmentManager, "DialogWebViewFragment");
			} else {
				ShowAlert((Activity)context, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(UrlOpenFailedStringId));
			}
		}

		public static void OpenUrlInExternalBrowser(Context context, string url) {
			if(string.IsNullOrEmpty(url)) {
				ShowAlert((Activity)context, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(UrlOpenFailedStringId));
				return;
			}
			try {
				// Only ActivityNotFoundException is caught here. Other exceptions propagate to the
				// caller, and AndroidStoreReviewUtils logs them.
				context.StartActivity(new Intent(Intent.ActionView, Uri.Parse(url)));
			} catch(ActivityNotFoundException) {
				//if no app can handle the url
				ShowAlert((Activity)context, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(UrlOpenFailedStringId));
			}
		}

		public static string ParentFileDirectory() {
			return MainApplication.AppContext.FilesDir.Parent;
		}

		/// <summary>
		/// Both address lists must be non-null, because ToArray is called on them.
		/// </summary>
		public static void OpenEmailIntent(Context context, List<string> address, List<string> carbonCopyEmailAddresses, string emailSubject, string emailBody) {
			Intent intent = new Intent(Intent.ActionSend);
			intent.PutExtra(Intent.ExtraEmail, address.ToArray());
			intent.PutExtra(Intent.ExtraSubject, emailSubject);
			intent.PutExtra(Intent.ExtraText, emailBody);
			intent.PutExtra(Intent.ExtraCc, carbonCopyEmailAddresses.ToArray());
			// If no email-capable app resolves, the user gets an alert instead of an exception.
			intent.SetType("message/rfc822");
			if(intent.ResolveActivity(context.PackageManager) != null) {
				context.StartActivity(intent);
			} else {
				ShowAlert((Activity)context, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.email_setup_incomplete));
			}
		}
	}
}
