/*
 * Read-only settings row that shows a localized version label and the app version reported by
 * IDeviceManager, both looked up from SelfCompMobile services on every bind.
 */
using System;
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CoreLibrary.App;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.AppVersionPreference")]
    public class AppVersionPreference : Preference
    {
        /// <summary>
        /// Rows created in code use this constructor; XML inflation uses the one that takes
        /// IAttributeSet.
        /// </summary>
        public AppVersionPreference(Context context)
            : base(context)
        {
            Initialize();
        }

        public AppVersionPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Two-text layout: ConfigurationTitle holds the label and ConfigurationDescription
            // holds the version.
            LayoutResource = Resource.Layout.PreferenceAppVersion;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);
            view.FindViewById<TextView>(Resource.Id.ConfigurationTitle).Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.settings_info_version);
            var appVersionText = view.FindViewById<TextView>(Resource.Id.ConfigurationDescription);
            appVersionText.Text = SelfCompMobile.Instance.GetService<IDeviceManager>().AppVersion;
            appVersionText.ContentDescription = "settings_info_version";
        }
    }
}
