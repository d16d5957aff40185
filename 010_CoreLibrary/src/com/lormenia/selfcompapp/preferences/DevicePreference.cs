/*
 * Settings row that shows a localized device label above the device id from IDeviceManager.
 * Tapping it copies that id to the clipboard as plain text and confirms with a toast. The id is
 * read from the service separately on bind and on tap.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.DevicePreference")]
    public class DevicePreference : Preference
    {
        public DevicePreference(Context context) : base(context)
        {
            Initialize();
        }

        public DevicePreference(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }
        
        private void Initialize()
        {
            // Reuses the two-text app-version layout so the id goes in the description line.
            LayoutResource = Resource.Layout.PreferenceAppVersion;
            PreferenceClick += OnDeviceClicked;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);

            view.FindViewById<TextView>(Resource.Id.ConfigurationTitle).Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.settings_btn_device);
            var deviceIdText = view.FindViewById<TextView>(Resource.Id.ConfigurationDescription);
            deviceIdText.Text = SelfCompMobile.Instance.GetService<IDeviceManager>().DeviceId;
            deviceIdText.ContentDescription = "settings_btn_device";
        }

        private void OnDeviceClicked(object sender, PreferenceClickEventArgs e)
        {
            // The clipboard comes from the application context, while the toast below needs
            // Context to be an Activity.
            var clipboard = (ClipboardManager)MainApplication.AppContext.GetSystemService(Context.ClipboardService);
            // The clip label is empty and the clip text is the device id.
            clipboard.PrimaryClip = ClipData.NewPlainText(string.Empty, SelfCompMobile.Instance.GetService<IDeviceManager>().DeviceId);
            AndroidUtils.ShowToast((Android.App.Activity)Context, SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.DeviceIdCopied));
        }
    }
}
