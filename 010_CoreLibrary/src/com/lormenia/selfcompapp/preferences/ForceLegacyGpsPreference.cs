/*
 * Developer row that flips the static AndroidGeolocationService.ForceUseLegacyCapture flag on each
 * tap and shows the flag's current value in its title.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CoreLibrary.App;
using Java.Lang;

namespace com.lormenia.selfcompapp.preferences
{
    [Register("com.lormenia.selfcompapp.preferences.ForceLegacyGpsPreference")]
    public class ForceLegacyGpsPreference : Preference
    {
        public ForceLegacyGpsPreference(Context context, IAttributeSet attrs)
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

            // Rebuilt on every bind so the shown value follows the flag, even when it was changed
            // elsewhere.
            Title = CreateTitle();

            var textView = view.FindViewById<TextView>(Resource.Id.ConfigurationTitle);
            textView.Text = Title;
        }

        private void OnPreferenceClicked(object sender, PreferenceClickEventArgs e)
        {
            AndroidGeolocationService.ForceUseLegacyCapture = !AndroidGeolocationService.ForceUseLegacyCapture;
            // Setting Title after the toggle makes Android rebind the row, which then shows the
            // new value.
            Title = CreateTitle();
        }

        private string CreateTitle()
        {
            // With the flag set, this reads Force using legacy GPS capture - True.
            return $"Force using legacy GPS capture - {AndroidGeolocationService.ForceUseLegacyCapture}";
        }
    }
}
