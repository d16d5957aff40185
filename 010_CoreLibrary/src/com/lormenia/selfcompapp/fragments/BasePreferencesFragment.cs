/*
 * Base for settings screens that are built from a preferences XML resource but shown in the fixed
 * PreferencesFragment layout. OnCreate loads the resource, finds the PreferenceScreen named by
 * PreferencesScreenKey and hands it to the subclass. OnCreateView, which runs later, binds that
 * screen to the layout's list and lets the subclass finish the view. DebugOverlay is connected
 * only while the fragment is resumed.
 */
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using com.lormenia.selfcompapp.testutils;

namespace com.lormenia.selfcompapp.fragments
{
    public abstract class BasePreferencesFragment : PreferenceFragment
    {
        private PreferenceScreen _preferenceScreen;
        protected ListView _prefsListView;

        public abstract string CustomTag { get; }
        public abstract int PreferencesLayoutId { get; }
        public abstract string PreferencesScreenKey { get; }

        protected abstract void OnPreferenceScreenCreated(PreferenceScreen preferenceScreen);

        protected abstract void InitContentView(View rootView, LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AddPreferencesFromResource(PreferencesLayoutId);
            // The key must name a PreferenceScreen in the loaded resource: any other type fails
            // the cast, and a missing key leaves the field null for the later Bind.
            _preferenceScreen = (PreferenceScreen) FindPreference(PreferencesScreenKey);
            OnPreferenceScreenCreated(_preferenceScreen);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = (ViewGroup) inflater.Inflate(Resource.Layout.PreferencesFragment, container, false);
            // Looked up by Android's standard list id, so the layout must contain a ListView with
            // that id.
            _prefsListView = rootView.FindViewById<ListView>(Android.Resource.Id.List);
            _preferenceScreen.Bind(_prefsListView);
            InitContentView(rootView, inflater, container, savedInstanceState);
            rootView.FilterTouchesWhenObscured = true;
            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();
            DebugOverlay.ConnectFragment(this);
        }

        public override void OnPause()
        {
            base.OnPause();
            DebugOverlay.DisconnectFragment(this);
        }

        public void AddPreference(PreferenceScreen screen, Preference preference)
        {
            screen.AddPreference(preference);
        }

        private void RemovePrefrence(PreferenceScreen screen, string preferenceKey)
        {
            var preferenceToRemove = screen.FindPreference(preferenceKey);
            screen.RemovePreference(preferenceToRemove);
        }
    }
}
