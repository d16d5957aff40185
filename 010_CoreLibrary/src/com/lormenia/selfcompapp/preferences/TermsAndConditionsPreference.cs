/*
 * Settings row with a localized terms and conditions title that opens the brand's terms URL from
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
    /// <summary>
    /// The registered Java name differs from the C# class name; anything that refers to this class
    /// by its Java name must use this one.
    /// </summary>
    [Register("com.lormenia.selfcompapp.preferences.TermsAndConditions")]
    public class TermsAndConditionsPreference : Preference
    {
        public TermsAndConditionsPreference(Context context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Single-line layout whose ConfigurationTitle view is filled in by OnBindView.
            LayoutResource = Resource.Layout.PreferenceListItemSingle;
            PreferenceClick += OnPreferenceClicked;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);

            var textView = view.FindViewById<TextView>(Resource.Id.ConfigurationTitle);
            textView.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.settings_btn_terms_and_conditions);
            textView.ContentDescription = "settings_btn_terms_and_conditions";
        }

        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            AndroidUtils.OpenUrlInExternalBrowser(Context, ConfigService.Brand.TermsAndConditionUrl);
        }
    }
}
