/*
 * Settings row that shows its XML title and, when tapped, pushes an ActivityLogFragment onto the
 * host with a right slide-in; its Context must be a BaseActivity for that cast to succeed.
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
    /// <summary>
    /// The registered Java name lets preference XML inflate this class through the (Context,
    /// IAttributeSet) constructor, which is its only constructor.
    /// </summary>
    [Register("com.lormenia.selfcompapp.preferences.ActivityLogPreference")]
    public class ActivityLogPreference : Preference
    {
        public ActivityLogPreference(Context context, IAttributeSet attrs) : base(context, attrs)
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
            // A fixed, non-localized content description, unlike the title.
            textView.ContentDescription = "devoption_btn_systemlog";
        }

        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            ((BaseActivity)Context).AddFragment(new ActivityLogFragment(), Animate.RightSlideIn);
        }
    }
}
