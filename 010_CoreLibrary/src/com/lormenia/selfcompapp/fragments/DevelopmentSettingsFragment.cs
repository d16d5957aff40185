/*
 * Shows the development settings page. It points the base preferences fragment at the shared
 * preference screens XML and selects the screen with the dev-settings key. Both hooks are left
 * empty, so the screen appears exactly as the XML defines it, with no extra setup of preferences
 * or of the content view.
 */
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Widget;
using CoreLibrary.App;
using com.lormenia.selfcompapp.preferences;
using Android.Views;
using CoreLibrary.App.Presenters;
using CoreLibrary.Data.Model;

namespace com.lormenia.selfcompapp.fragments
{
    public class DevelopmentSettingsFragment : BasePreferencesFragment
    {
        public override string CustomTag
        {
            get { return "DevelopmentSettingsFragment"; }
        }

        public override int PreferencesLayoutId
        {
            get { return Resource.Xml.preferences_screens; }
        }

        public override string PreferencesScreenKey
        {
            get { return "selfcompapp_dev_settings_screen"; }
        }

        protected override void OnPreferenceScreenCreated(PreferenceScreen preferenceScreen)
        {
        }

        protected override void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
        }
    }
}
