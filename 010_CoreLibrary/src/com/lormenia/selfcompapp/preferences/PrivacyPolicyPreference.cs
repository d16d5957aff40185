/*
 * Settings row with a localized privacy policy title that opens the brand's policy URL from
 * ConfigService in an external browser when tapped.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Configs;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.PrivacyPolicyPreference")]
    public class PrivacyPolicyPreference : Preference
    {
        /// <summary>
        /// Created in code; it has no IAttributeSet constructor, so it can't be inflated from
        /// preference XML.
        /// </summary>
        public PrivacyPolicyPreference(Context context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            LayoutResource = Resource.Layout.PreferenceListItemSingle;
            PreferenceClick += OnPreferenceClicked;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);

            var textView = view.FindViewById<TextView>(Resource.Id.ConfigurationTitle);
            textView.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.settings_btn_privacy_policy);
            // A fixed content description set alongside the localized title.
            textView.ContentDescription = "settings_btn_privacy_policy";
        }

        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            AndroidUtils.OpenUrlInExternalBrowser(Context, ConfigService.Brand.PolicyUrl);
        }
    }
}
