/*
 * Settings row that opens DevelopmentSettingsFragment with a right slide-in when tapped, showing
 * the title given in XML or set in code.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.activities;
using com.lormenia.selfcompapp.fragments;
using CoreLibrary.App;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.DeveloperOptionsPreference")]
    public class DeveloperOptionsPreference : Preference
    {
        /// <summary>
        /// For rows built in code; the caller must set Title, because OnBindView copies Title into
        /// the text view.
        /// </summary>
        public DeveloperOptionsPreference(Context context)
            : base(context)
        {
            Initialize();
        }

        public DeveloperOptionsPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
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
            textView.Text = Title;
            // A fixed content description, independent of the displayed title.
            textView.ContentDescription = "settings_btn_devoption";
        }

        /// <summary>
        /// Requires Context to be a BaseActivity; each tap adds a new fragment.
        /// </summary>
        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            ((BaseActivity)Context).AddFragment(new DevelopmentSettingsFragment(), Animate.RightSlideIn);
        }
    }
}
