/*
 * Settings row with a localized information title that opens the brand's information URL from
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
    [Register("com.lormenia.selfcompapp.preferences.InformationPreference")]
    public class InformationPreference : Preference
    {
        /// <summary>
        /// Has only a Context constructor, so this row is created in code rather than inflated from
        /// XML.
        /// </summary>
        public InformationPreference(Context context) : base(context)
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
            textView.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.settings_btn_information);
            textView.ContentDescription = "settings_btn_information";
        }

        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            // The URL is read at tap time, so a changed brand configuration applies from the next
            // tap.
            AndroidUtils.OpenUrlInExternalBrowser(Context, ConfigService.Brand.InformationUrl);
        }
    }
}
