/*
 * Settings row with a localized attribution title that, when tapped, pushes an AttributionFragment
 * onto the hosting BaseActivity with a right slide-in. The title comes from the string service on
 * every bind, not from the preference's own Title.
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
    [Register("com.lormenia.selfcompapp.preferences.AttributionPreference")]
    public class AttributionPreference : Preference
    {
        public AttributionPreference(Context context)
            : base(context)
        {
            Initialize();
        }

        public AttributionPreference(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Same single-line layout as the other link rows, filled through its
            // ConfigurationTitle text view.
            LayoutResource = Resource.Layout.PreferenceListItemSingle;
            PreferenceClick += OnPreferenceClicked;
        }

        protected override void OnBindView(View view)
        {
            base.OnBindView(view);

            var textView = view.FindViewById<TextView>(Resource.Id.ConfigurationTitle);
            textView.Text = SelfCompMobile.Instance.GetService<BaseStringService>().GetString(Resource.String.settings_btn_attribution);
            textView.ContentDescription = "settings_btn_attribution";
        }

        /// <summary>
        /// Casts Context to BaseActivity, so any other host throws InvalidCastException on tap;
        /// each tap adds a new fragment.
        /// </summary>
        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            ((BaseActivity)Context).AddFragment(new AttributionFragment(), Animate.RightSlideIn);
        }
    }
}
